/*
 * Zero is dfeMMDDYYYY, so an unset field means month-first dates.
 */
namespace EvleDex {
    
    
    public enum DateFormatEnum {
        
        dfeMMDDYYYY = 0,
        
        dfeDDMMYYYY = 1,
        
        dfeYYYYMMDD = 2,
    }
}
