/*
 * Connects to the device service on the local machine over HTTPS, reads the certificates it
 * reports and returns the hex dump, SHA-1 and SHA-256 fingerprints and readable text of the first
 * X.509 ASN-encoded one. All four outputs start empty, and the method returns true only when each
 * of them was filled; any exception is logged and yields false.
 */
using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using Britetec.Util;


namespace Britetec
{
	public class CertificateExtractor
	{
		public CertificateExtractor()
		{
		}

		public static Boolean GetCertificate(out String certificateRawData, out String certificateRawDataSha1, out String certificateRawDataSha256, out String certificateInfo)
		{
			certificateRawData = "";
			certificateRawDataSha1 = "";
			certificateRawDataSha256 = "";
			certificateInfo = "";

			String certificateUrl = "https://service";

			// The configured service password, if set, is put after the user name as user info,
			// ahead of the loopback host and port 443.
			String strMaintenancePassword = VidosLite.Config.GetString("users/service", "");
			if (strMaintenancePassword != "")
				certificateUrl += ":" + strMaintenancePassword;

			certificateUrl += "@127.0.0.1:443";

			try
			{
				EvleDex.IDeviceConnector connector = new EvleDex.DeviceConnectorClass();
				connector.DefaultTimeout = 60 * 1000;
				EvleDex.IDeviceProxy proxy = connector.Connect(certificateUrl, "GCA.VIP.DeviceProxy");
				if (proxy != null)
				{
					if (proxy.ConnectionState == EvleDex.ConnectResultEnum.creConnected)
					{
						EvleDex.IDeviceInfo3 info3 = proxy.Info as EvleDex.IDeviceInfo3;
						if (info3 != null)
						{
							// The collection is indexed from 1. Each pass overwrites the hex and
							// hash outputs, so if no certificate is X.509 ASN-encoded they hold
							// the last one's data while certificateInfo stays empty and the method
							// returns false.
							for (int i = 1; i <= info3.Certificates.Count; i++)
							{
								EvleDex.Certificate certificate = info3.Certificates[i];

								StringBuilder byteString = new StringBuilder();
								// Raw bytes become uppercase hex, two characters per byte, while
								// the hashes below use lowercase.
								foreach (byte b in certificate.Buffer)
									byteString.Append(b.ToString("X2"));
								certificateRawData = byteString.ToString();

								SHA1 sha = System.Security.Cryptography.SHA1.Create();
								sha.ComputeHash(certificate.Buffer);
								StringBuilder sb = new StringBuilder();
								for (int j = 0; j < sha.Hash.Length; j++)
									sb.Append(sha.Hash[j].ToString("x2"));
								certificateRawDataSha1 = sb.ToString();

								SHA256 sha256 = System.Security.Cryptography.SHA256.Create();
								sha256.ComputeHash(certificate.Buffer);
								StringBuilder sb256 = new StringBuilder();
								for (int j = 0; j < sha256.Hash.Length; j++)
									sb256.Append(sha256.Hash[j].ToString("x2"));
								certificateRawDataSha256 = sb256.ToString();

								//the certificate has to be X509 encoded to be parsed by X509Certificate2
								if (certificate.Encoding == EvleDex.CertificateEncodingEnum.ceeX509_ASN)
								{
									X509Certificate2 x509 = new X509Certificate2(certificate.Buffer);
									certificateInfo = x509.ToString();
									break;
								}
							}
						}
					}

					// Runs whenever a proxy was returned, whether or not it reached the connected
					// state.
					proxy.Disconnect();
				}
			}
			catch (Exception e)
			{
				Logger.Log(Logger.LogType.Error, "Failed to extract SSL certificate: " + e.Message);
				return false;
			}

			if (certificateRawData == "" || certificateRawDataSha1 == "" || certificateRawDataSha256 == "" || certificateInfo == "")
				return false;
			else
				return true;
		}
	}
}
