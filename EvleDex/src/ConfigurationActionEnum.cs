/*
 * Zero is caeNone, so an unset field means no follow-up action.
 */
namespace EvleDex {
    
    
    public enum ConfigurationActionEnum {
        
        caeNone = 0,
        
        caeReconnect = 1,
    }
}
