/*
 * Zero is cmeNone, so an unset field means clicks trigger nothing.
 */
namespace EvleDex {
    
    
    public enum ClickModeEnum {
        
        cmeNone = 0,
        
        cmePTZ = 1,
        
        cmeObjectTracker = 2,
    }
}
