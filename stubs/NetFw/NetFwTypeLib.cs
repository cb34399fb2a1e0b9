// Stand-in for NetFwTypeLib, the COM interop of the Windows firewall (HNetCfg.FwPolicy2), which
// is not there to reference on this machine. It declares the members the viewer reads and a
// policy that keeps the rules of the process in memory, as the firewall keeps those of the machine:
// every policy object sees the same rules. NetUtilVL creates the policy by its ProgID; under Mono
// stubs/Mono/ProgId.cs finds this class by the ProgID it carries, while on Windows the ProgID still
// names the system's COM class.
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace NetFwTypeLib
{
    public enum NET_FW_IP_PROTOCOL_
    {
        NET_FW_IP_PROTOCOL_TCP = 6,
        NET_FW_IP_PROTOCOL_UDP = 17,
        NET_FW_IP_PROTOCOL_ANY = 256
    }

    public enum NET_FW_RULE_DIRECTION_
    {
        NET_FW_RULE_DIR_IN = 1,
        NET_FW_RULE_DIR_OUT = 2
    }

    public enum NET_FW_ACTION_
    {
        NET_FW_ACTION_BLOCK = 0,
        NET_FW_ACTION_ALLOW = 1
    }

    public interface INetFwRule
    {
        string Name { get; set; }
        string ApplicationName { get; set; }
        string serviceName { get; set; }
        int Protocol { get; set; }
        string LocalPorts { get; set; }
        string LocalAddresses { get; set; }
        string RemoteAddresses { get; set; }
        NET_FW_RULE_DIRECTION_ Direction { get; set; }
        object Interfaces { get; set; }
        string InterfaceTypes { get; set; }
        bool Enabled { get; set; }
        string Grouping { get; set; }
        int Profiles { get; set; }
        NET_FW_ACTION_ Action { get; set; }
    }

    public interface INetFwRule3 : INetFwRule
    {
        string LocalUserOwner { get; set; }
    }

    public interface INetFwRules : IEnumerable
    {
        int Count { get; }
        void Add(INetFwRule rule);
    }

    public interface INetFwPolicy2
    {
        int CurrentProfileTypes { get; }
        INetFwRules Rules { get; }
    }

    /// <summary>
    /// A rule with the defaults of a new firewall rule: enabled, any protocol, all profiles,
    /// inbound, allow, no restriction.
    /// </summary>
    public class NetFwRuleClass : INetFwRule3
    {
        public string Name { get; set; } = "";
        public string ApplicationName { get; set; } = "";
        public string serviceName { get; set; } = "";
        public int Protocol { get; set; } = (int)NET_FW_IP_PROTOCOL_.NET_FW_IP_PROTOCOL_ANY;
        public string LocalPorts { get; set; } = "*";
        public string LocalAddresses { get; set; } = "*";
        public string RemoteAddresses { get; set; } = "*";
        public NET_FW_RULE_DIRECTION_ Direction { get; set; } = NET_FW_RULE_DIRECTION_.NET_FW_RULE_DIR_IN;
        public object Interfaces { get; set; } = null;
        public string InterfaceTypes { get; set; } = "All";
        public bool Enabled { get; set; } = true;
        public string Grouping { get; set; } = "";
        public int Profiles { get; set; } = int.MaxValue;
        public NET_FW_ACTION_ Action { get; set; } = NET_FW_ACTION_.NET_FW_ACTION_ALLOW;
        public string LocalUserOwner { get; set; } = "";
    }

    /// <summary>
    /// Firewall policy whose rules live in memory; CurrentProfileTypes is a bit mask of
    /// domain (1), private (2) and public (4).
    /// </summary>
    [ProgId("HNetCfg.FwPolicy2")]
    public class NetFwPolicy2Class : INetFwPolicy2
    {
        private static readonly RuleList s_rules = new RuleList();

        public int CurrentProfileTypes { get; set; } = 2;

        public INetFwRules Rules { get { return s_rules; } }

        private class RuleList : INetFwRules
        {
            private readonly List<INetFwRule> m_list = new List<INetFwRule>();

            public int Count { get { return m_list.Count; } }

            public void Add(INetFwRule rule) { m_list.Add(rule); }

            public IEnumerator GetEnumerator() { return m_list.ToArray().GetEnumerator(); }
        }
    }
}
