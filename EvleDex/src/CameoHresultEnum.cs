/*
 * Custom HRESULT failure codes; values run consecutively from 0x80040001 to 0x80040008 and are
 * negative as Int32 because the set sign bit marks failure.
 */
namespace EvleDex {
    
    
    public enum CameoHresultEnum {
        
        hrFailedToCreateRenderer = -2147221503,
        
        hrFailedToConnectRenderer = -2147221502,
        
        hrNotADataStream = -2147221501,
        
        hrBadFilterFromDataStream = -2147221500,
        
        hrFailedToBuildGraph = -2147221499,
        
        hrFailedToStopGraph = -2147221498,
        
        hrFailedToRunGraph = -2147221497,
        
        hrDataStreamUnavailable = -2147221496,
    }
}
