/*
 * Declares a COM interface that `new` turns into BVIPStreamConfiguratorClass, exposing
 * IBVIPStreamConfigurator only.
 */
using System.Runtime.InteropServices;

namespace EvleDex
{
    [ComImport]
    [Guid("AFD5656F-114B-48C0-BCAB-B559F1ABCCD7")]
    [CoClass(typeof(BVIPStreamConfiguratorClass))]
    public interface BVIPStreamConfigurator : IBVIPStreamConfigurator
    {
    }
}
