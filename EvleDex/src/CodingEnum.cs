/*
 * Video and audio codings share one contiguous range, 0 through 11, and zero is ceMPEG4, so an
 * unset field reads as MPEG-4.
 */
namespace EvleDex {
    
    
    public enum CodingEnum {
        
        ceMPEG4 = 0,
        
        ceMPEG2 = 1,
        
        ceWavelet = 2,
        
        ceG711 = 3,
        
        ceG726 = 4,
        
        ceH264 = 5,
        
        ceJPEG = 6,
        
        ceMPEGAudio = 7,
        
        ceL16 = 8,
        
        ceAAC = 9,
        
        ceUncompressedAudio = 10,
        
        ceH265 = 11,
    }
}
