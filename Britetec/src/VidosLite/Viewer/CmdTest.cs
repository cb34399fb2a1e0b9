/*
 * Models a test report that XmlSerializer can write and read back. A report holds collections of
 * ramp runs, each collection identified by its TestRampInfo key, and each run identified by its
 * end-time string. Runs in a collection are kept sorted by key, so they serialize in key order.
 * When a collection is added whose key is already present, its runs are merged into the existing
 * collection instead. Each class has a parameterless constructor for the serializer, and a
 * Deserialize method that returns null whenever reading fails.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace Britetec.VidosLite.Viewer
{
  #region ramp-run test report
  /// <summary>
  /// Ramp-run of video counter test.
  /// </summary>
  [XmlRoot(ElementName = "TestRampRun")]
  public class CTQTestRampRun
  {
    public CTQTestRampRun(DateTime endTime, int videoCount, int temperature, bool thermalEquilibrium, int memoryLoadInPercent)
    {
      // Formats as yyyyMMdd_HHmmss, an underscore, then milliseconds padded to three digits, so 7
      // ms gives "_007". Every field has fixed width, so ordering these strings by character gives
      // the same order as the times.
      EndTime = string.Format("{0}_{1:D3}", endTime.ToString("yyyyMMdd_HHmmss"), endTime.Millisecond);
      VideoCount = videoCount;
      Temperature = temperature;
      ThermalEquilibrium = thermalEquilibrium;
      MemoryLoadInPercent = memoryLoadInPercent;
    }

    public CTQTestRampRun()
    {
      EndTime = "";
      VideoCount = 0;
      Temperature = 0;
      ThermalEquilibrium = false;
      MemoryLoadInPercent = 0;
    }

    [XmlElement(ElementName = "EndTime")]
    public string EndTime { get; set; }
    [XmlElement(ElementName = "VideoCount")]
    public int VideoCount { get; set; }
    [XmlElement(ElementName = "Temperature")]
    public int Temperature { get; set; }
    [XmlElement(ElementName = "ThermalEquilibrium")]
    public bool ThermalEquilibrium { get; set; }
    [XmlElement(ElementName = "MemoryLoadInPercent")]
    public int MemoryLoadInPercent { get; set; }

    /// <summary>
    /// The end time alone is the identity of a run, so two runs that end in the same millisecond
    /// count as the same run.
    /// </summary>
    public string ToKey()
    {
      return EndTime;
    }

    public override string ToString()
    {
      // ThermalEquilibrium true prints "in thermal equilibrium", false prints "before thermal
      // equilibrium".
      return string.Format("[ramp run, video count {0}, temperature {1}C, {2} thermal equilibrium, memory load {3}%, end time {4}]",
        VideoCount,
        Temperature,
        ThermalEquilibrium ? "in" : "before",
        MemoryLoadInPercent,
        EndTime
      );
    }

    public string Serialize()
    {
      var writer = new StringWriter();
      var serializer = new XmlSerializer(GetType());
      serializer.Serialize(writer, this);
      return writer.ToString();
    }

    /// <summary>
    /// Any exception, including malformed XML or a null string, is caught and turned into a null
    /// result, so callers must check for null.
    /// </summary>
    public static CTQTestRampRun Deserialize(string str)
    {
      try
      {
        var reader = new StringReader(str);
        var deserializer = new XmlSerializer(typeof(CTQTestRampRun));
        return deserializer.Deserialize(reader) as CTQTestRampRun;
      }
      catch
      {
        return null;
      }
    }
  }

  /// <summary>
  /// A list of ramp runs of the same test.
  /// </summary>
  [XmlRoot(ElementName = "TestRampRunCollection")]
  public class CTQTestRampRunCollection
  {
    /// <summary>
    /// Keyed by CTQTestRampRun.ToKey(), so at most one run is kept per end time, and values come
    /// out in key order.
    /// </summary>
    private SortedDictionary<string, CTQTestRampRun> m_testRampRuns = new SortedDictionary<string, CTQTestRampRun>();

    public CTQTestRampRunCollection(CTQTestRampInfo testRampInfo)
    {
      TestRampInfo = testRampInfo;
    }

    public CTQTestRampRunCollection()
    {
      TestRampInfo = null;
    }

    /// <summary>
    /// On a key clash the run already stored is kept, the new one is dropped, and duplicate is set
    /// to true.
    /// </summary>
    public void AddTestRampRun(CTQTestRampRun testRampRun, out bool duplicate)
    {
      duplicate = false;
      string key = testRampRun.ToKey();
      if (m_testRampRuns.ContainsKey(key) == true)
      {
        duplicate = true;
        return;
      }
      m_testRampRuns[key] = testRampRun;
    }

    [XmlElement(ElementName = "TestRampInfo")]
    public CTQTestRampInfo TestRampInfo { get; set; }

    [XmlArray(ElementName = "TestRampRuns"), XmlArrayItem(ElementName = "TestRampRun")]
    public CTQTestRampRun [] TestRampRuns
    {
      get {
        // Returns a new array, so changing the array does not change the collection.
        return new List<CTQTestRampRun>(m_testRampRuns.Values).ToArray();
      }
      set {
        // Used when deserializing; unlike AddTestRampRun, a later item with the same key replaces
        // an earlier one here.
        m_testRampRuns.Clear();
        if (value == null) return;
        foreach (var item in value)
        {
          m_testRampRuns[item.ToKey()] = item;
        }
      }
    }


    public string Serialize()
    {
      var writer = new StringWriter();
      var serializer = new XmlSerializer(GetType());
      serializer.Serialize(writer, this);
      return writer.ToString();
    }

    public static CTQTestRampRunCollection Deserialize(string str)
    {
      try
      {
        var reader = new StringReader(str);
        var deserializer = new XmlSerializer(typeof(CTQTestRampRunCollection));
        return deserializer.Deserialize(reader) as CTQTestRampRunCollection;
      }
      catch
      {
        return null;
      }
    }
  }

  /// <summary>
  /// Test report.
  /// </summary>
  [XmlRoot(ElementName = "TestReport")]
  public class CTQTestReport
  {
    private List<CTQTestRampRunCollection> m_testRampRunCollections = new List<CTQTestRampRunCollection>();

    public CTQTestReport(CTQTestSetupInfo testSetupInfo)
    {
      TestSetupInfo = testSetupInfo;
    }

    public CTQTestReport()
    {
      TestSetupInfo = null;
    }

    /// <summary>
    /// Linear search by key. Every stored collection needs a non-null TestRampInfo, because its
    /// ToKey() is called without a null check.
    /// </summary>
    private bool TryGet(string testRampRunCollectionKey, out CTQTestRampRunCollection testRampRunCollection)
    {
      testRampRunCollection = null;
      foreach (var item in m_testRampRunCollections)
      {
        if (item.TestRampInfo.ToKey() == testRampRunCollectionKey)
        {
          testRampRunCollection = item;
          return true;
        }
      }
      return false;
    }

    public void AddTestRampRunCollection(CTQTestRampRunCollection testRampRunCollection, out bool duplicate)
    {
      // Starts true and is ANDed with each run's result, so it ends true only if every incoming
      // run was already present. For example, three runs of which one is new give false, and an
      // empty run list leaves it true.
      duplicate = true;
      string key = testRampRunCollection.TestRampInfo.ToKey();
      CTQTestRampRunCollection currentTestRampRunCollection;
      if (TryGet(key, out currentTestRampRunCollection) == true)
      {
        // When merging, only the runs are copied into the existing collection. The passed
        // collection object is not stored, and its TestRampInfo is ignored.
        foreach (var item in testRampRunCollection.TestRampRuns)
        {
          bool duplicateRun;
          currentTestRampRunCollection.AddTestRampRun(item, out duplicateRun);
          duplicate &= duplicateRun;
        }
        return;
      }
      m_testRampRunCollections.Add(testRampRunCollection);
      duplicate = false;
    }

    [XmlElement(ElementName = "TestSetupInfo")]
    public CTQTestSetupInfo TestSetupInfo { get; set; }

    [XmlArray(ElementName = "TestRampRunCollections"), XmlArrayItem(ElementName = "TestRampRunCollection")]
    public CTQTestRampRunCollection[] TestRampRunCollections
    {
      get {
        return m_testRampRunCollections.ToArray();
      }
      set {
        // A non-null value is copied into a new list, so later changes to the caller's array do
        // not reach the report.
        if (value == null) m_testRampRunCollections.Clear();
        else m_testRampRunCollections = new List<CTQTestRampRunCollection>(value);
      }
    }

    public string Serialize()
    {
      var writer = new StringWriter();
      var serializer = new XmlSerializer(GetType());
      serializer.Serialize(writer, this);
      return writer.ToString();
    }

    public static CTQTestReport Deserialize(string str)
    {
      try
      {
        var reader = new StringReader(str);
        var deserializer = new XmlSerializer(typeof(CTQTestReport));
        return deserializer.Deserialize(reader) as CTQTestReport;
      }
      catch
      {
        return null;
      }
    }
  }
  #endregion
}
