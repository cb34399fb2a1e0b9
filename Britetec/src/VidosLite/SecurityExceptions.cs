/*
 * Caches a configured bit mask of security exceptions. It is loaded on the first query and
 * reloaded only when Update() is called; IsSet tests one enum flag against it.
 */
namespace Britetec.VidosLite
{
  public class SecurityExceptions
  {
    static private bool s_initialized;
    static private uint s_securityExceptions;

    static public void Update()
    {
      s_securityExceptions = (uint)Config.GetInt32("securityExceptions", 0);
      s_initialized = true;
    }

    static public uint GetAll()
    {
      if (!s_initialized)
        Update();
      return s_securityExceptions;
    }

    static public bool IsSet(SecurityExceptionEnum securityException)
    {
      return (GetAll() & (uint)securityException) != 0;
    }
  }
}
