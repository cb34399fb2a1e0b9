// Stand-in for the Sentinel RMS licensing API (namespace com.sntl.licensing), which is a
// licence server client that can't be had here. It keeps attributes but has no licence store:
// every query and every install fails with a LicensingException, the way the API reports a
// failure, so no licence is ever granted through it and the licence checks stay in force.
using System;
using System.Collections.Generic;

namespace com.sntl.licensing
{
    public class LicensingException : Exception
    {
        public LicensingException(string message) : base(message) { }
    }

    /// <summary>
    /// Named settings of a context or a call.
    /// </summary>
    public class Attribute : IDisposable
    {
        private readonly Dictionary<string, string> m_values = new Dictionary<string, string>();

        public void set(string key, string value)
        {
            m_values[key] = value;
        }

        public void Dispose()
        {
            m_values.Clear();
        }
    }

    /// <summary>
    /// A session with the licence store; this stand-in has none, so it refuses every request.
    /// </summary>
    public class ApplicationContext : IDisposable
    {
        private bool m_disposed = false;

        public ApplicationContext(Attribute attribute)
        {
        }

        public string getInfo(string scope, string query)
        {
            CheckOpen();
            throw new LicensingException("No licence store available");
        }

        public void install(string licenseData, Attribute attribute)
        {
            CheckOpen();
            throw new LicensingException("Licence not installed: no licence store available");
        }

        public void Dispose()
        {
            m_disposed = true;
        }

        private void CheckOpen()
        {
            if (m_disposed)
                throw new ObjectDisposedException("ApplicationContext");
        }
    }
}
