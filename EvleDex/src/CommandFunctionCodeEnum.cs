/*
 * Zero is cfcOff, so an unset command code reads as off.
 */
namespace EvleDex {
    
    
    public enum CommandFunctionCodeEnum {
        
        cfcOff = 0,
        
        cfcOn = 1,
        
        cfcShot = 2,
        
        cfcSet = 3,
    }
}
