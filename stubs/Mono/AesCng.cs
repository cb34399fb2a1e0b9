// Stand-in for System.Security.Cryptography.AesCng, compiled into the viewer on Linux only.
// Mono's AesCng throws NotImplementedException; this one does the same AES work through the
// framework's managed AES (same key, IV, mode and padding, so the same bytes), and takes
// precedence over Mono's class because it is declared in the assembly (CS0436).
namespace System.Security.Cryptography
{
    public sealed class AesCng : Aes
    {
        public override ICryptoTransform CreateEncryptor(byte[] rgbKey, byte[] rgbIV)
        {
            using (Aes aes = CreateAes())
                return aes.CreateEncryptor(rgbKey, rgbIV);
        }

        public override ICryptoTransform CreateDecryptor(byte[] rgbKey, byte[] rgbIV)
        {
            using (Aes aes = CreateAes())
                return aes.CreateDecryptor(rgbKey, rgbIV);
        }

        public override void GenerateKey()
        {
            using (Aes aes = CreateAes())
                KeyValue = aes.Key;
        }

        public override void GenerateIV()
        {
            using (Aes aes = CreateAes())
                IVValue = aes.IV;
        }

        private Aes CreateAes()
        {
            Aes aes = new AesManaged();
            aes.KeySize = KeySize;
            aes.Mode = Mode;
            aes.Padding = Padding;
            return aes;
        }
    }
}
