using System;
using System.IO;
using System.Text;
using System.Security.Cryptography;
using System.Diagnostics;
using System.Windows.Forms;
using System.Xml;
using System.Collections.Generic;
using System.Timers;

using Britetec.Util;
using System.Management;

namespace Britetec.SystemData
	{
	/// <summary>
	/// 
	/// </summary>
	public class RedundantAppConfigFile
		{
		private XmlDocument m_xmlConfig = null;
		private byte[] m_cryptionKeys = new byte[]{ 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
		private bool m_flushRequested = false;
		private int m_backupIndex = 0;
		private int m_maxNumBackups = 0;
		private System.DateTime m_previousFlushTime = DateTime.MinValue;
		private System.Timers.Timer m_flushTimer = new System.Timers.Timer();
		private System.Security.Cryptography.RNGCryptoServiceProvider m_randomNumberGenerator = null;

		private string m_passPhrase = "";

		private string m_fileName = "";

		private object m_mutex = new Object();

		// statistics
		public uint FileWriteCount { get; set; } = 0;
		public uint FileCopyCount { get; set; } = 0;

		/// <summary>
		/// Constructor
		/// </summary>
		public RedundantAppConfigFile()
			{
			m_maxNumBackups = 100;

			}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="directoryName"></param>
		/// <param name="fileNameWithoutDirectory"></param>
		/// <param name="passPhrase"></param>
		/// <returns></returns>
		public bool Init(string directoryName, string fileNameWithoutDirectory, string passPhrase)
			{
			// The whole start-up sequence runs under the lock so no read or write can see a
			// half-restored configuration.
			lock (m_mutex)
				{
				// compose total file name with directory
				string fileName = directoryName + "\\" + fileNameWithoutDirectory;

				// check and fix FileAttributes if requested
				CheckAndFixPermissions(directoryName, "*.xml");

				// remember passphrase
				m_passPhrase = passPhrase;
                string tempFileContent = "";

                // try to read base config
                string fileContent = ReadCrypt(fileName, ref tempFileContent, false);
				// Recovery order is main file, then the newest readable numbered backup, then
				// legacy formats, and finally a fresh empty config.
				if (!IsValidFileContent(fileContent))
					{
                    
                    // restore newest valid backup
                    if (!RestoreFileContent(directoryName, fileNameWithoutDirectory))
                        {
                        // try legacy configs
                        // replace it with a valid one (if found)
                        TryRestoreFromLegacyFileContent(fileName, ref tempFileContent, ref fileContent);
                        }
                    
                    // try if we have a valid config file now
                    fileContent = ReadCrypt(fileName, ref tempFileContent, false);

                    if (!IsValidFileContent(fileContent))
                        {
                        Logger.Log(Logger.LogType.Warning, "Configuration is still not valid");
                        // if we do not have a valid configuration at this point, 
                        //     we will need to create an empty one
                        //     config (will be backed up and saved)
                        if (!CreateEmptyFile(fileName))
                            {
                            Logger.Log(Logger.LogType.Error, "Failed to initialize config");
                            return false;
                            }
                        // decode created empty configuration to initialize content
                        fileContent = ReadCrypt(fileName, ref tempFileContent, false);
                           
                        }

                    }
                
                // remember file name for next writes
                m_fileName = fileName;
                
                if (!SetContent(fileContent))
					{
                    return false;
					}

                // timer used to delay flushing
				m_flushTimer.Elapsed += new System.Timers.ElapsedEventHandler(FlushTimer_Elapsed);
				}

			return true;
			}


		/// <summary>
		/// 
		/// </summary>
		/// <param name="backupFileName"></param>
		/// <returns></returns>
		public bool Backup(string backupFileName)
			{
			lock (m_mutex)
				{
				// encrypt configuration and write to backup location
				return WriteCrypt(backupFileName, GetContent(), 3);
				}
			}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="backupFileName"></param>
		/// <returns></returns>
		public bool Restore(string backupFileName)
			{
			lock (m_mutex)
				{
				// create backup of current state
				BackupContent(3);

                string fileContent = "";

                // decrypt backup 
                string text = ReadCrypt(backupFileName, ref fileContent, false);

				// check if backup file was readable
				if (!IsValidFileContent(text))
					{
					return false;
					}

				// if backup file was fine, set content with backup config
				if (!SetContent(text))
					{
					return false;
					}

				// encrypt configuration and write to configuration file
				if (!WriteCrypt(m_fileName, GetContent(), 3))
					{
					return false;
					}
				}

			return true;
			}



		/// <summary>
		/// 
		/// </summary>
		/// <param name="path"></param>
		/// <param name="pattern"></param>
		private void CheckAndFixPermissions(string path, string pattern)
			{
			if (!System.IO.Directory.Exists(path))
				{
				return;
				}

			try
				{
				DirectoryInfo dirInfo = new DirectoryInfo(path);
				FileInfo[] files = dirInfo.GetFiles(pattern);
				foreach (FileInfo file in files)
					{
					if (file.Attributes != FileAttributes.Normal)
						{
						file.Attributes = FileAttributes.Normal;
						}
					}
				}
			catch (System.Exception e)
				{
				Logger.Log(Logger.LogType.Error, "Failed to check and fix permissions: {0}", e.Message);
				}

			
			}

		/// <summary>
		/// 
		/// </summary>
		/// <returns></returns>
		private static string GetSerialNumber_Faulty()
			{
			// Win32_SystemEnclosure is queried before Win32_BIOS, and the first non-empty serial
			// number wins; WMI errors are swallowed and the next class is tried.
			string serialNumber = "";
			// try to retrieve serial number from system hardware
			List<string> systemTypes = new List<string>();
			systemTypes.Add("Win32_SystemEnclosure");
			systemTypes.Add("Win32_BIOS");
			foreach (string sysType in systemTypes)
				{
				try
					{
					ObjectQuery mQuery = new ObjectQuery("SELECT * FROM " + sysType);
					ManagementObjectSearcher mSearcher = new ManagementObjectSearcher(mQuery);
					foreach (ManagementObject mObject in mSearcher.Get())
						{
						if (mObject["SerialNumber"] != null)
							{
							serialNumber = mObject["SerialNumber"].ToString();
							break;
							}
						}
					}
				catch 
					{}

				if (serialNumber != "")
					{
					break;
					}
				}

			// if non could be retrieved, let's try some defaults, but 
			/// this is very very bad!
			if (serialNumber == "")
				serialNumber = "NoSerialNumber";
			return serialNumber;

			} //getSerialNumber


		/// <summary>
		/// Checks if a text is a valid configuration content representation
		/// </summary>
		/// <param name="text"></param>
		/// <returns></returns>
		protected bool IsValidFileContent(string text)
			{
			try
				{
				XmlDocument xml = new XmlDocument();
				xml.LoadXml(text);

				// check for outer element
				if (xml.DocumentElement.Name == "config")
					return true;
				}
			catch // ignore
				{
				return false;
				}

			return false;
			}


		/// <summary>
		/// Request a flush
		/// </summary>
		public void RequestFlush()
			{
			lock (m_mutex)
				{
				// if this is the first time a flush was requested, 
				// start the flush timer
				if (m_flushRequested == false)
					{
					Logger.Log(Logger.LogType.Debug, "Initiating file flush");
					// remember flush request, so we dont need to flush more than once
					m_flushRequested = true;
					// start a small time counter, so we can wait a moment to 
					// flush when more changes to this configuration are expected

					// calculate the next flushing time depending on how long it was
					// only allow flushes every 5 seconds, flushing requests in between don't 
					// save the config immediately, but in a couple of seconds, and overwriting
					// the implicit request of a prior request
					int newFlushTime = 5000;
					// The first flush waits the full 5000 ms. Later ones wait only what remains of
					// 5 s since the previous request, at least 1 ms; for example a request 3200 ms
					// after the last one waits 1800 ms.
					if (m_previousFlushTime != DateTime.MinValue)
						{
						int msSincePrevious = (int)(DateTime.Now - m_previousFlushTime).TotalMilliseconds;
						newFlushTime = Math.Max(5000 - msSincePrevious, 1);

						}
					m_previousFlushTime = DateTime.Now;

					m_flushTimer.Interval = newFlushTime;
					m_flushTimer.Start();
					}
				}
			}


		/// <summary>
		/// Write all unsaved changes to disk
		/// </summary>
		public void Flush()
			{
			// Flush holds the lock, so a timer-thread flush and a direct call never write the file
			// at the same time.
			lock (m_mutex)
				{
				// if a flush was requested, stop the timer that was responsible to
				// auto-save the config and clear the request
				if (m_flushRequested)
					{
					// stop the flush auto-save timer
					m_flushTimer.Stop();
					m_flushRequested = false;
					}

				// create backup before writing the config
				BackupContent(3);

				// write encrypted content to configuration file
				WriteCrypt(m_fileName, GetContent(), 3);
				}
			}


		/// <summary>
		/// 
		/// </summary>
		/// <param name="redundantFileName"></param>
		private void DecryptAllFiles(string redundantFileName)
			{
			// The +1 makes lastIndexBackSlash point past the separator, so the -1 below cuts the
			// directory without its trailing backslash.
			int lastIndexBackSlash = redundantFileName.LastIndexOf("\\") + 1;
			string dir = redundantFileName.Substring(0, lastIndexBackSlash -1);
			string[] bakFiles = Directory.GetFiles(dir, "*.bak");
			List<string> bakFilesAndFileItself = new List<string>(bakFiles);
			bakFilesAndFileItself.Add(redundantFileName);

			string baseFileNameWithoutDirectory = redundantFileName.Substring(lastIndexBackSlash);

			// check if file is from this configuration
			foreach (string fileName in bakFilesAndFileItself)
				{
				// Only files whose path contains the base file name are decrypted, so backups of
				// other configurations in the directory are skipped.
				if (fileName.IndexOf(baseFileNameWithoutDirectory) < 0)
					continue;

                // try to decrypt backup file
                string fileContent = "";
                string fileDecContent = ReadCrypt(fileName, ref fileContent, false);

                try
                    {
                    // Each decrypted copy is written next to its source with ".xml" appended, as
                    // plain text.
                    StreamWriter sw = new StreamWriter(fileName + ".xml");
                    sw.WriteLine(fileDecContent);
                    sw.Close();
                    }
                catch(Exception e)
                    {
                    Logger.Log(Logger.LogType.Error, "Failed to decrypt file {0}: {1}", fileName, e.Message);
                    }
                }
			}




        /// <summary>
        /// Reads and decrypts the content of a file, or returns an empty string if not possible
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="fileContent">the encrypted file content</param>
        /// <returns></returns>
        private string ReadCrypt(string fileName, ref string fileContent, bool useRijndaelDecryption = false)
			{
			// fileContent is cleared first so callers never see text left over from an earlier
			// read when the file is missing or unreadable.
			fileContent = "";
			if (File.Exists(fileName))
				{
				// get file content
				string cryptedText = "";
				try
					{
					// read all file contents
					StreamReader sr = new StreamReader(fileName);
					cryptedText = sr.ReadToEnd();
					sr.Close();
					fileContent = cryptedText;

					// An empty file yields an empty string rather than a decryption attempt; any
					// read or decrypt exception also ends in the empty-string return.
					if (cryptedText != "")
						return Decrypt(cryptedText, m_passPhrase, useRijndaelDecryption);
					}
				catch
					{
					}

				}
			return "";
			}


        /// <summary>
        /// Only used to decode legacy config files
        /// Reads and decrypts the content of a file, or returns an empty string if not possible
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="fileContent">the encrypted file content</param>    
        /// <returns></returns>
        protected string ReadCryptLegacy(string fileName, ref string fileContent)
            {
            fileContent = "";

            // try to read file contents
            if (File.Exists(fileName))
                {
                // get file content
                byte[] bytes = null;
                FileStream strm = null;
                try
                    {
                    strm = File.OpenRead(fileName);
                    System.IO.BinaryReader br = new System.IO.BinaryReader(strm);
                    bytes = br.ReadBytes((int)br.BaseStream.Length);
                    br.Close();
                    }
                catch
                    {}
                
                if (strm != null)
                    {
                    strm.Dispose();
                    }

                // if the read was successful, decrypt the content and return it
                if (bytes != null)
                    {
                    // remember encrypted content
                    Encoding encoding = System.Text.Encoding.UTF8;
                    fileContent = encoding.GetString(bytes);

                    // decrypt 
                    byte[] decrypted = Crypt(bytes);

                    // convert back to text and return
                    return encoding.GetString(bytes);
                    }
                }
            return "";
            }

        /// <summary>
        /// Writes an encrypted content to the config file. If the file could not be read back properly, the operation
        /// is retried a number of trials, the success state is returned
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="plainText">the unencrypted content to encode and write</param>
        /// <param name="numRemainingTrials">the number of remaining trials</param>
        /// <returns></returns>
        protected bool WriteCrypt(string fileName, string plainText, int numRemainingTrials)
			{
			// limit the number of read trials for a file in case we haven't tried too often
			if (numRemainingTrials == 0)
				return false;

			// if we are within a valid trial, decrease the trial counter
			--numRemainingTrials;

            // encrypt text using current passphrase
            string encryptedText = Encrypt(plainText, m_passPhrase);

            // try to write file contents
            try
                {
                // write text to file
                StreamWriter sw = new StreamWriter(fileName);
                sw.Write(encryptedText);
                sw.Flush();
                sw.Close();

				// increase 
				FileWriteCount++;
                }
            catch
                {
                }

            // read back and check if file contents are valid
            string resultText = "";
            // The file is read back and decrypted so that a write which silently produced bad data
            // is caught; success means the round trip gives exactly plainText.
            string resultConfig = ReadCrypt(fileName, ref resultText, false);

            // if the file contents aren't valid, try again
            if (resultConfig != plainText)
                {
                // try again, use trial counter to avoid endless loop, and 
                // to not write more than required
                if (!WriteCrypt(fileName, plainText, numRemainingTrials))
                    {
                    return false;
                    }
                }

            // return overall success state
            return true;
            }




        /// <summary>
        /// 
        /// </summary>
        /// <param name="numRemainingTrials"></param>
        private bool BackupContent(int numRemainingTrials)
			{
			// limit the number of backup trials
			if (numRemainingTrials == 0)
				return false;

			// if we are within a valid trial, decrease the trial counter
			--numRemainingTrials;

			// append maximum number of files 
			string backupFileName = m_fileName + string.Format(".{0:D02}.bak", m_backupIndex);
			// The backup index wraps at m_maxNumBackups, so with 100 backups the names run .00.bak
			// to .99.bak and then overwrite .00.bak; the index advances even when the copy fails.
			m_backupIndex = (m_backupIndex + 1) % m_maxNumBackups;

			try
				{
				// backup lastest config file
				File.Copy(m_fileName, backupFileName, true);

				// increase
				FileCopyCount++;

				}
			catch (System.Exception e)
				{
				Logger.Log(Logger.LogType.Error, "Failed to backup config to {0}: {1}", backupFileName, e.Message);
				return false;
				}

			// check if file was read back correctly, and if not immediately try again
			string text = "";
			string content;
			// A backup that copies fine but does not decrypt to a config document is retried under
			// a new index, so a corrupt copy is left in place rather than overwritten.
			content = ReadCrypt(backupFileName, ref text, false);
			if (!IsValidFileContent(content))
				{
				Logger.Log(Logger.LogType.Error, "Config backup is corrupt, trying again to create backup");

				// if file has been read back incorrectly, try
				// again (but not too often)
				if (!BackupContent(numRemainingTrials))
					{
					return false;
					}
				}

			// return overall success state
			return true;
			}


        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        private bool RestoreFileContent(string directoryName, string fileNameWithoutDirectory)
            {
            bool foundRestorableFile = false;
            try
                {
                // enumerate all relevant files (ending with .bak)
                SortedDictionary<DateTime, string> filesSorted = new SortedDictionary<DateTime, string>();
                // The pattern also matches .bak files whose name part only starts with the config
                // file name; the numeric-suffix check below filters them further.
                string[] files = Directory.GetFiles(directoryName, fileNameWithoutDirectory + "*.bak");
                foreach (string file in files)
                    {
                    string f = file.Replace(".bak", "");
                    if (f.IndexOf(".") < 0)
                        continue;

                    // skip all backups that don't end with a number, the newly created backup
                    //     files contain a number to determine the backup order - the random names give
                    //     a bullshit timestamp
                    string[] parts = f.Split('.');
                    int number = 0;
                    // Only names ending in a number, such as "file.07" after ".bak" is stripped,
                    // are kept, because the rotating backups carry that index.
                    if(!Int32.TryParse(parts[parts.Length - 1], out number))
                        { 
                        continue;
                        }

                    // get timestamp of file 
                    filesSorted[File.GetLastWriteTimeUtc(file)] = file;
                    }

                List<DateTime> sortedBackupFilesDates = new List<DateTime>(filesSorted.Keys);

                // for each backup (sorted by date in decreasing order), check if it is valid
                for (int i = sortedBackupFilesDates.Count - 1; i >= 0; i--)
                    {
                    DateTime fileDate = sortedBackupFilesDates[i];


                    // try to read file content
                    string content = "";
                    string fileText = ReadCrypt(filesSorted[fileDate], ref content, false);

                    // if the file content is valid, write the file contents to the main config file
                    if (IsValidFileContent(fileText))
                        {
                        Logger.Log(Logger.LogType.Info, "Restoring file content from {0}", filesSorted[fileDate]);

                        // copy content of restorable file to main file
                        File.Copy(filesSorted[fileDate], directoryName + "\\" + fileNameWithoutDirectory, true);

                        // break the loop, we found the file!
                        foundRestorableFile = true;
                        break;
                        }
                    }

                if (!foundRestorableFile)
                    Logger.Log(Logger.LogType.Warning, "Failed to restore file content, no suitable backup file found");
                }
            catch (System.Exception e)
                {
                Logger.Log(Logger.LogType.Error, "Failed to restore file content: {0}", e.Message);
                foundRestorableFile = false;
                }

            return foundRestorableFile;
            }


        protected void TryRestoreFromLegacyFileContent(string fileName, ref string encryptedText, ref string decryptedText)
            {
            string directoryName = fileName.Substring(0, fileName.LastIndexOf('\\'));

            // if no valid config file could be restored, try to see if there is
            // a legacy config file which we can encrypt with a newer algorithm
            if (File.Exists(fileName))
                {
                Logger.Log(Logger.LogType.Warning, "Configuration is not valid, trying to decrypt legacy config using old algorithm");

                // try password-based (Rijndael) decryption               
                /// VERY OLD METHOD WHICH HAD SOME CHANCE OF FAILURE
                decryptedText = ReadCrypt(fileName, ref encryptedText, true);
                if (IsValidFileContent(decryptedText))
                    {
                    Logger.Log(Logger.LogType.Warning, "Configuration is encrypted with old method, reencrypting it with new method");

                    // try to write config again
                    if (!ReplaceLegacyFiles(fileName, directoryName, decryptedText))
                        Logger.Log(Logger.LogType.Warning, "Failed to replace legacy config file");
                    return;
                    }

                Logger.Log(Logger.LogType.Warning, "Using old key to decrypt legacy config.");

                // try to decrypt using old passphrase
                string newPassPhrase = m_passPhrase;
                // The passphrase is swapped only for this one read and put back right after, since
                // every later ReadCrypt and WriteCrypt uses m_passPhrase.
                m_passPhrase = GetSerialNumber_Faulty();

                decryptedText = ReadCrypt(fileName, ref encryptedText, true);

                // restore password to desired state!
                m_passPhrase = newPassPhrase;
                if (IsValidFileContent(decryptedText))
                    {
                    Logger.Log(Logger.LogType.Warning, "Configuration is encrypted with old method and key, reencrypting it with new method");

                    // try to write config again
                    if (!ReplaceLegacyFiles(fileName, directoryName, decryptedText))
                        Logger.Log(Logger.LogType.Warning, "Failed to replace legacy config file");
                    return;
                    }


                }

            /// OLD METHOD WHERE WE LOAD THE FILE AS TEXT
            /// OLD AND COMPLETELY UNSAFE
            string legacyFileName = directoryName + "\\AppConfig.xml";

            // if no valid config file could be restored, try to see if there is
            // a legacy config file which we can encrypt with a newer algorithm
            if (File.Exists(legacyFileName))
                {
                Logger.Log(Logger.LogType.Warning, "Configuration is not valid, trying to decrypt legacy config");

                // try to read as legacy config
                decryptedText = ReadCryptLegacy(legacyFileName, ref encryptedText);
                if (IsValidFileContent(decryptedText))
                    {
                    Logger.Log(Logger.LogType.Warning, "Configuration was encrypted in legacy style, replacing configuration with new encrypted variant");

                    // try to write config again
                    if (!ReplaceLegacyFiles(fileName, directoryName, decryptedText))
                        Logger.Log(Logger.LogType.Warning, "Failed to replace legacy config file");

                    }
                else if (IsValidFileContent(encryptedText))
                    {
                    // we could read the file contents, but they are not encrypted 
                    Logger.Log(Logger.LogType.Warning, "Configuration is not encrypted, replacing configuration with new encrypted variant");
                    // try to write config again
                    if (!ReplaceLegacyFiles(fileName, directoryName, encryptedText))
                        Logger.Log(Logger.LogType.Warning, "Failed to replace legacy config file.");

                    }

                }

            }

        private bool ReplaceLegacyFiles(string fileName, string directoryName, string fileContent)
            {
            // try to write config again
            if (!WriteCrypt(fileName, fileContent, 3))
                {
                // if legacy config is corrupt, too, create an empty file
                if (!CreateEmptyFile(fileName))
                    {
                    Logger.Log(Logger.LogType.Error, "Failed to initialize config");
                    return false;
                    }
                }

            // delete legacy file (only if new file has been written successfully)
            string[] legacyFiles = Directory.GetFiles(directoryName);
            foreach (string f in legacyFiles)
                {
                // Every file whose path contains "AppConfig." is deleted, which also covers
                // decrypted .xml copies next to it.
                if (f.IndexOf("AppConfig.") < 0)
                    continue;

                try
                    {
                    File.Delete(f);
                    }
                catch
                    { }

                }
            return true;
            }


        /// <summary>
        /// 
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        protected bool SetContent(string content)
            {
            // fill XML config with content
            m_xmlConfig = new XmlDocument();
            try
                {
                m_xmlConfig.LoadXml(content);
                }
            catch (System.Exception e)
                {
                Logger.Log(Logger.LogType.Error, "Failed to initialize config: {0}", e.Message);
                return false;
                }
            return true;
            }


        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        protected string GetContent()
            {
            if (m_xmlConfig == null)
                return "";

            return m_xmlConfig.OuterXml;
            }


        /// <summary>
        /// 
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public bool CreateEmptyFile(string fileName)
			{
			Logger.Log(Logger.LogType.Info, "Creating empty file");

			// delete all files
			try
				{
				if (File.Exists(fileName))
					File.Delete(fileName);
				// The plain ".xml" copies written by DecryptAllFiles are deleted along with the
				// encrypted file.
				string fileNameXML = fileName + ".xml";
				if (File.Exists(fileNameXML))
					File.Delete(fileNameXML);
				}
			catch (System.Exception e)
				{
				Logger.Log(Logger.LogType.Error, "Failed to delete existing file: {0}", e.Message);
				}

			// All possible numbered backups are removed so a fresh empty config cannot later be
			// overridden by a stale backup during restore.
			for (int i = 0; i < m_maxNumBackups; i++)
				{
				try
					{
					string backupName = fileName + string.Format(".{0:D02}.bak", i);
					if (File.Exists(backupName))
						File.Delete(backupName);
					string backupXML = backupName + ".xml";
					if (File.Exists(backupXML))
						File.Delete(backupXML);
					}
				catch (System.Exception e)
					{
					Logger.Log(Logger.LogType.Error, "Failed to delete file backup: {0}", e.Message);
					}

				}

			if (!WriteCrypt(fileName, GetEmptyFileContent(), 3))
				{
				Logger.Log(Logger.LogType.Error, "Failed to create empty file");
				return false;
				}

			return true;
			}

		/// <summary>
		/// 
		/// </summary>
		/// <returns></returns>
		protected string GetEmptyFileContent()
			{
			// generate an empty config file
			StringBuilder retVal = new StringBuilder();

			retVal.AppendLine("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
			retVal.AppendLine("<config>");
			retVal.AppendLine("</config>");

			// remember content
			SetContent(retVal.ToString());
			return GetContent();
			}



		/// <summary>
		/// 
		/// </summary>
		/// <param name="text"></param>
		/// <returns></returns>
		private byte[] Crypt(byte[] text)
			{
			// Each byte is XORed with the key repeating every 7 bytes; applying it twice gives
			// back the input. The array is changed in place.
			for (int i = 0; i < text.Length; i++)
				text[i] = (byte)(text[i] ^ m_cryptionKeys[i % m_cryptionKeys.Length]);

			return text;
			}



		/// <summary>
		/// Generate encrypted (AES) file content
		/// </summary>
		/// <param name="plainText"></param>
		/// <param name="passPhrase"></param>
		/// <returns></returns>
		protected string Encrypt(string plainText, string passPhrase)
			{
			// Any failure returns an empty string, which WriteCrypt then writes to disk and
			// detects only through its read-back comparison.
			try
				{
				// create random number generator if necessary
				if (m_randomNumberGenerator == null)
					m_randomNumberGenerator = new RNGCryptoServiceProvider();

				// create random salt bytes
				byte[] saltBytes = new byte[32];
				// A fresh random salt and IV on every call mean two encryptions of the same text
				// never produce the same file content.
				m_randomNumberGenerator.GetBytes(saltBytes);

				// setup encryption algorithm
				AesCng symmetricalAlgorithm = new AesCng();
				

				symmetricalAlgorithm.KeySize = 256;
				symmetricalAlgorithm.Padding = PaddingMode.PKCS7;
				symmetricalAlgorithm.Mode = CipherMode.CBC;

				// Rfc2898DeriveBytes is recommended as password deriving function, 10 iterations
				// should be enough, assuming the passphrase is a serial number this is more than sufficient
				Rfc2898DeriveBytes passKey = new Rfc2898DeriveBytes(passPhrase, saltBytes, 10);
				byte[] keyBytes = passKey.GetBytes(symmetricalAlgorithm.KeySize / 8);
				symmetricalAlgorithm.Key = keyBytes;

				// create some more random bytes to be used as initialization vector (IV)
				byte[] ivBytes = new byte[symmetricalAlgorithm.BlockSize / 8];
				m_randomNumberGenerator.GetBytes(ivBytes);
				symmetricalAlgorithm.IV = ivBytes;

				// create encryptor to encrypt the plain text
				List<byte> cipherTextList = null;
				ICryptoTransform encryptor = symmetricalAlgorithm.CreateEncryptor(symmetricalAlgorithm.Key, symmetricalAlgorithm.IV);
				using (MemoryStream memoryStream = new MemoryStream())
					{
					using (CryptoStream cryptoStream = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write))
						{
						// write binary data to stream
						byte[] plainBytes = Encoding.UTF8.GetBytes(plainText);
						cryptoStream.Write(plainBytes, 0, plainBytes.Length);
						
						// needed to obtain the encrypted data
						cryptoStream.FlushFinalBlock();

						// construct final result from a memory stream including the salt bytes, the IV bytes, and the encrypted content
						cipherTextList = new List<byte>(saltBytes);
						cipherTextList.AddRange(ivBytes);
						cipherTextList.AddRange(memoryStream.ToArray());
						}
					}

				// return base-64 versionof encrypted data
				return Convert.ToBase64String(cipherTextList.ToArray());
				}
			// the encryption could fail
			catch
				{
				}
			return "";
			}


		/// <summary>
		/// 
		/// </summary>
		/// <param name="encryptedText"></param>
		/// <param name="passPhrase"></param>
		/// <param name="useRijndael"></param>
		/// <returns></returns>
		protected string Decrypt(string encryptedText, string passPhrase, bool useRijndael = false)
            {
            try
                {
                // Ciphertext layout is 32 salt bytes, then one IV block, then the CBC data, all
                // Base64 encoded; a malformed Base64 string throws and ends in the empty-string
                // return below.
                List<byte> cipherText = new List<byte>(Convert.FromBase64String(encryptedText));

                // two different algorithms are used - 
                // the old algorithm used Rijndael with a block size of 256 bits, leading to a
                // header of 32 salt bytes followed by 32 initialization bytes
                // the new algorithm uses AES, its header contains 32 salt bytes followed by
                // 16 initialization bytes
                int headerVectorSize = (useRijndael ? 32 + 32 : 32 + 16);
                // A payload no longer than the header holds no cipher block at all, so it is
                // rejected before any key derivation; for AES that means 48 bytes or fewer.
                if (cipherText.Count <= headerVectorSize)
                    return "";

                // initialize cryptographic algorithm
                SymmetricAlgorithm symmetricalAlgorithm;
                if (useRijndael)
                    {
                    symmetricalAlgorithm = new RijndaelManaged();
                    symmetricalAlgorithm.BlockSize = 256;
                    }
                else
                    {
                    symmetricalAlgorithm = new AesCng();
                    }
                symmetricalAlgorithm.KeySize = 256;
                symmetricalAlgorithm.Padding = PaddingMode.PKCS7;
                symmetricalAlgorithm.Mode = CipherMode.CBC;

                // AES always has a 16-byte block while Rijndael is set to 32 above, so the IV
                // length follows the chosen algorithm and matches headerVectorSize minus the 32
                // salt bytes.
                int actualBlockSize = symmetricalAlgorithm.BlockSize / 8;

                byte[] saltBytes = new byte[32];
                cipherText.CopyTo(0, saltBytes, 0, 32);

                byte[] ivBytes = new byte[actualBlockSize];
                cipherText.CopyTo(32, ivBytes, 0, actualBlockSize);

                byte[] cipherTextToDecrypt = new byte[cipherText.Count - headerVectorSize];
                cipherText.CopyTo(headerVectorSize, cipherTextToDecrypt, 0, cipherTextToDecrypt.Length);

                // Rfc2898DeriveBytes is recommended as password deriving function, 10 iterations
                // should be enough, assuming the passphrase is a serial number this is more than sufficient
                Rfc2898DeriveBytes passKey = new Rfc2898DeriveBytes(passPhrase, saltBytes, 10);

                // The key is derived from the passphrase and the per-file salt, so the same
                // passphrase gives a different key for every write; KeySize is 256, so 32 bytes
                // are taken.
                byte[] keyBytes = passKey.GetBytes(symmetricalAlgorithm.KeySize / 8);
                symmetricalAlgorithm.Key = keyBytes;
                symmetricalAlgorithm.IV = ivBytes;

                // Create a decryptor
                byte[] plainTextBytes = null;
                ICryptoTransform decryptor = symmetricalAlgorithm.CreateDecryptor(symmetricalAlgorithm.Key, symmetricalAlgorithm.IV);
                using (MemoryStream memoryStream = new MemoryStream())
                    {
                    // Disposing the CryptoStream finalizes the last block and strips PKCS7
                    // padding, which is why the memory stream is read only after this using block
                    // closes; a wrong key usually throws here on bad padding.
                    using (CryptoStream cryptoStream = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Write))
                        {
                        cryptoStream.Write(cipherTextToDecrypt, 0, cipherTextToDecrypt.Length);
                        }
                    plainTextBytes = memoryStream.ToArray();
                    }

                // build decrypted text
                return Encoding.UTF8.GetString(plainTextBytes, 0, plainTextBytes.Length);
                }
            catch
                {
                }
            return "";
            }


        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FlushTimer_Elapsed(object sender, ElapsedEventArgs e)
			{
			Logger.Log(Logger.LogType.Debug, "Flushing config");
			// Runs on a thread-pool thread; Flush takes the same lock as the setters, so it
			// serializes with them.
			Flush();
			}


        /// <summary>
        /// Print current configurations
        /// </summary>
        /// <param name="exclusions">XPath expressions to exclude</param>
        /// <returns></returns>
        public string ToString(List<string> exclusions)
			{

			// create a copy of the XML structure
			XmlDocument xmlCopy = new XmlDocument();
			lock (m_mutex)
				{
				// The copy is made under the lock, and the masking below then runs on the copy
				// without holding it.
				xmlCopy.LoadXml(m_xmlConfig.OuterXml);
				}

			// check for all exclusion
			foreach (string exclusion in exclusions)
				{
				XmlNodeList nodesList = xmlCopy.DocumentElement.SelectNodes(exclusion);
				// Only exclusions that match exactly one node are masked; zero or several matches
				// leave the text unchanged.
				if (nodesList.Count != 1)
					continue;

				nodesList.Item(0).InnerXml = "*";
				}


			return xmlCopy.OuterXml;
			}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="path"></param>
		/// <param name="ok"></param>
		/// <returns></returns>
		public List<Tuple<string,string>> GetChildElements(string path, ref bool ok)
			{
			List<Tuple<string, string>> retVal = new List<Tuple<string, string>>();
			ok = false;
			lock (m_mutex)
				{
				XmlNodeList nodesList = m_xmlConfig.DocumentElement.SelectNodes(path);
				if (nodesList.Count == 1)
					{
					ok = true;
					// find all child nodes and add their name to list
					if( nodesList[0].HasChildNodes)
						{ 
						foreach(XmlNode node in nodesList[0].ChildNodes)
							retVal.Add(new Tuple<string, string>(node.Name, node.InnerText));
						}
					}
				}

			return retVal;
			}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="path"></param>
		/// <param name="ok"></param>
		/// <returns></returns>
		public string GetElement(string path, ref bool ok)
			{
			lock (m_mutex)
				{
				XmlNodeList nodesList = m_xmlConfig.DocumentElement.SelectNodes(path);
				// Both a missing node and a duplicated one give ok = false and an empty string, so
				// callers cannot tell the two apart.
				if (nodesList.Count != 1)
					{
					ok = false;
					return "";
					}

				ok = true;
				return nodesList.Item(0).InnerXml;
				}
			}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="path"></param>
		/// <param name="value"></param>
		public void SetElement(string path, string value)
			{
			lock (m_mutex)
				{
				XmlNodeList nodesList = m_xmlConfig.DocumentElement.SelectNodes(path);
				// A path matching several nodes is rejected, because it is not clear which one to
				// set.
				if (nodesList.Count > 1)
					throw new XmlException("Duplicate XML node.");

				XmlElement node;
				bool elementChanged = false;

				if (nodesList.Count == 1)
					node = (XmlElement)nodesList.Item(0);
				else
					{
					node = CreatePath(path);
					elementChanged = true;
					}

				// A node that was just created always counts as changed, even if the new value is
				// empty.
				if (!elementChanged)
					elementChanged = (node.InnerXml != value);

				// set element value
				node.InnerXml = value;

				// A flush is requested only when the value actually differs, so writing the same
				// value again causes no disk write.
				if (elementChanged)
					RequestFlush();
				}
			}

		/// <summary>
		/// Adds a new unique token to the config file, but never changes existing values if 
		/// the same element/token already exists. If the node does not exist yet, it is created.
		/// In that case, it is considered a change.
		/// </summary>
		/// <param name="path">XPath query</param>
		/// <param name="token"></param>
		/// <param name="delimiter"></param>
		public void AddUniqueToken(string path, string token, char delimiter)
			{
			lock (m_mutex)
				{
				XmlNodeList nodesList = m_xmlConfig.DocumentElement.SelectNodes(path);
				if (nodesList.Count > 1)
					throw new XmlException("Duplicate XML node.");

				XmlElement node;

				// if the node doesn't exist, create it 
				if (nodesList.Count == 0)
					node = CreatePath(path);
				else
					node = (XmlElement)nodesList.Item(0);

				// add new unique token
				bool elementChanged = false;
				AddUniqueToken(node, token, delimiter, out elementChanged);

				// Normally this method is only used to ADD elements which are not contained
				// but we use it generally to be safe, refresh the whole system if something has been added
				if (elementChanged)
					RequestFlush();
				}
			}

		/// <summary>
		/// Adds a token to an element, a delimiter is added between two tokens, ie
		/// AddUniqueToken( &lt;foo&gt;bar&lt;foo&gt;,"new",' ') results in &lt;foo&gt;bar new&lt;foo&gt;
		/// if "new" is not already contained in &lt;foo&gt;
		/// </summary>
		/// <param name="node"></param>
		/// <param name="token"></param>
		/// <param name="delimiter"></param>
		private void AddUniqueToken(XmlElement node, string token, char delimiter, out bool elementChanged)
			{
			elementChanged = false;

			// get existing node value
			string nodeString = node.InnerXml;

			// set the token to the node, OR append it after a delimiter
			if (nodeString == String.Empty)
				{
				elementChanged = true;
				node.InnerXml = token;
				}
			else if (Array.IndexOf(nodeString.Split(delimiter), token) == -1)
				{
				elementChanged = true;
				node.InnerXml = node.InnerXml + delimiter + token;
				}
			}


		/// <summary>
		/// Creates a config node
		/// </summary>
		/// <param name="path"></param>
		/// <returns></returns>
		private XmlElement CreatePath(string path)
			{
			XmlElement retValue;
			string nodePath;

			// determine the parent path
			int lastIndex = path.LastIndexOf('/');
			// The part before the last '/' is the parent path; missing parents are created
			// recursively until one is found under the document element.
			nodePath = path.Substring(0, lastIndex);
			XmlNodeList nodesList = m_xmlConfig.DocumentElement.SelectNodes(nodePath);
			if (nodesList.Count == 0)
				// recursive call to create parent node
				retValue = CreatePath(nodePath);
			else
				// parent node exists
				retValue = (XmlElement)nodesList.Item(0);

			// create current node
			string newName = path.Substring(lastIndex + 1);
			char[] squareBracket = "[]=@\"'".ToCharArray();
			int squareBracketIndex = newName.IndexOf('[');
			// if we have square brackets involved...
			string[] attributes = new string[3];
			// A trailing predicate such as name[@key='v'] splits on the listed characters into
			// "name", "", "key", "", "v", so index 2 holds the attribute name and index 4 its
			// value.
			if (squareBracketIndex >= 0 && (newName[(squareBracketIndex + 1)] == '@'))
				{ 
				// ...check if we need to add attributes, since these
				// need to be split up
				attributes = newName.Split(squareBracket, 6);
				newName = attributes[0];
				}

			XmlElement newNode = m_xmlConfig.CreateElement(newName);

			// if the name included an attribute, handle that here
			if (squareBracketIndex >= 0)
				{
				// add the attribute to the newly created node
				XmlAttribute newAttribute = m_xmlConfig.CreateAttribute(attributes[2]);
				newAttribute.Value = attributes[4];
				newNode.SetAttributeNode(newAttribute);
				}
				

			// add it to the parent node list
			retValue.AppendChild(newNode);

			return newNode;
			}


		/// <summary>
		/// 
		/// </summary>
		/// <param name="path"></param>
		public void RemoveElement(string path)
			{
			lock (m_mutex)
				{
				XmlNodeList nodesList = m_xmlConfig.DocumentElement.SelectNodes(path);
				// All matching nodes are removed, unlike the setters, and a flush is requested
				// only if at least one was found.
				if (nodesList.Count > 0)
					{
						foreach (XmlNode node in nodesList)
							{
							node.ParentNode.RemoveChild(node);
							}

						RequestFlush();
					}
				}
			}

		}
	}
