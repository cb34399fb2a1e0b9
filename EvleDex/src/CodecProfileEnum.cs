/*
 * H.264 and MPEG-4 profiles share one numbering: 0–3 are H.264 and 4–5 are MPEG-4, with baseline
 * as the default.
 */
namespace EvleDex {
    
    
    public enum CodecProfileEnum {
        
        cpH264Baseline = 0,
        
        cpH264Main = 1,
        
        cpH264Extended = 2,
        
        cpH264High = 3,
        
        cpMPEG4SP = 4,
        
        cpMPEG4ASP = 5,
    }
}
