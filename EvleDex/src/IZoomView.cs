/*
 * COM dual interface for a zoom view: Set applies center and scale together, and the three
 * properties read them back.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace EvleDex
{
    [ComImport]
    [Guid("B7D8F229-51BF-44B3-A3C6-070EAC3A2421")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IZoomView
    {
        [DispId(1)]
        void Set([In]Double CenterX, [In]Double CenterY, [In]Double Scale);

        [DispId(2)]
        Double CenterX { get; }

        [DispId(3)]
        Double CenterY { get; }

        [DispId(4)]
        Double Scale { get; }
    }
}
