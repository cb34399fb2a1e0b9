/*
 * Sink object for AxBVIPStreamItemProvider's COM connection point; it keeps a reference to its
 * parent and raises no events on it.
 */
using System.Runtime.InteropServices;

namespace AxEvleDex
{
    [ClassInterface(ClassInterfaceType.None)]
    public class AxBVIPStreamItemProviderEventMulticaster : EvleDex._IBVIPStreamItemProviderEvents
    {
        private AxBVIPStreamItemProvider parent;

        public AxBVIPStreamItemProviderEventMulticaster(AxBVIPStreamItemProvider parent)
        {
            this.parent = parent;
        }
    }
}
