/*
 * Zero is creConnected, so an unset or default value reads as a successful connection rather than
 * as a failure.
 */
namespace EvleDex {
    
    
    public enum ConnectResultEnum {
        
        creConnected = 0,
        
        creTimedOut = 1,
        
        creIncompatibleDevice = 2,
        
        creConnectionUnavailable = 3,
        
        creInvalidCredentials = 4,
        
        creConnectionFailure = 5,
        
        creConnectionTerminated = 6,
        
        creInitialized = 7,
        
        creConnectionLost = 8,
    }
}
