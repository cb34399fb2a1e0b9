/*
 * Zero is bteUndefined, so an unset field of this type reads as undefined.
 */
namespace EvleDex {
    
    
    public enum BranchTypeEnum {
        
        bteUndefined = 0,
        
        bteVideo = 1,
        
        bteAudio = 2,
        
        bteMetaData = 3,
    }
}
