/*
 * The values are powers of two and can be OR-ed together; for example, cfeMoveTo | cfeExport gives
 * 17.
 */
namespace EvleDex {
    
    
    public enum CursorFlagsEnum {
        
        cfeNone = 0,
        
        cfeMoveTo = 1,
        
        cfeMoveNext = 2,
        
        cfeMovePrevious = 4,
        
        cfeExport = 16,
    }
}
