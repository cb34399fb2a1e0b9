/*
 * Zero is ceeUnknown, so an unset field reads as an unknown encoding.
 */
namespace EvleDex {
    
    
    public enum CertificateEncodingEnum {
        
        ceeUnknown = 0,
        
        ceeX509_ASN = 1,
    }
}
