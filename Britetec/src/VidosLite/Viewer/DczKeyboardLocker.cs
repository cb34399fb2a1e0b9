using System;
using System.Linq;

namespace Britetec.VidosLite.Viewer
{
	//
	// Tastatur spezifische Adapterklasse zum XmlAccessControl
	// Tastatur kann von sich aus lock und unlock auslösen, der Zugriffsschutz muss aber in die Tastatur eingetragen werden!
	//

	public class DczKeyboardLocker : KeyCodeReceiver
	{
		private KeyboardLocker m_locker;
		private DczKeyboardHandler m_dczKeyboardHandler;

		public DczKeyboardLocker(DczKeyboardHandler dczKeyboardHandler)
		{
			// The automatic lock timeout is 1000*60*10 ms, which is 10 minutes.
			m_locker = new KeyboardLocker(@"", KeyboardLocker.DefaultTimeoutMs);
			m_dczKeyboardHandler = dczKeyboardHandler;
			m_locker.OnLock += new Action(m_dczKeyboardHandler.LightKeyboardLock);
			m_locker.OnUnlock += new Action(m_dczKeyboardHandler.LightKeyboardUnlock);
		}

		public void Activate() { m_locker.Activate(); }
		public void Deactivate() { m_locker.Deactivate(); }
		public void UpdatePassword() { m_locker.UpdatePassword(); }
		public void UpdateTimeout() { m_locker.UpdateTimeout(); }
		public void Lock() { m_locker.Lock(); }
		/// <summary>
		/// Runs as a filter. Returning true means the key was consumed here, either while locked or
		/// by the lock key.
		/// </summary>
		public override bool SendEvent(string keyCode)
		{
			bool rc = false;
			if (keyCode[0] == 'K' && keyCode.Length == 4 && keyCode[1] == '+')
			{
				int value = KeyCodeToValue(keyCode);

				if (m_locker.IsLocked())
				{
					// Only digits 0..9 go into the PIN buffer.
					if (value > -1 && value < 10)
					{
						//
						// Zeichen fuer Passworteingabe
						//
						m_locker.InputPin.Append(value);

						// Once the entry grows past 20 digits it is discarded, and the PIN has to
						// be typed again from the start.
						if (m_locker.InputPin.Length > 20)
							m_locker.InputPin.Clear();
					}
					else if (value == 64)
					//
					// clear key
					//
					{
						m_locker.InputPin.Clear();
					}
					else if (value == 66)
					//
					// enter key
					//
					{
						bool success = m_locker.InputPin.ToString() == m_locker.Pin;
						// The entry is cleared whether or not it matched, so every attempt starts
						// empty.
						m_locker.InputPin.Clear();

						if (success)
							m_locker.Unlock();
					}

					rc = true;
				}
				else if (value == (int)IPMatrixController.MessageId.LOCKKBD) // == 69 - see IPMatrixController.cs
				//
				// alt key
				//
				{
					m_locker.Lock();
					rc = true;
				}
				else
				{
					// Any other key while unlocked restarts the inactivity timer, but only when a
					// timeout is set.
					if (m_locker.TimeoutMinutes > 0)
						m_locker.ResetCounter();
				}
			}
			else if (keyCode[0] != 'L')
			{
				//
				// no key value
				//
				if (m_locker.IsLocked())
					rc = true;
				else
				{
					if (m_locker.TimeoutMinutes > 0)
						m_locker.ResetCounter();
				}
			}

			// falls gelockt, wurde der Data-Block bereits ausgewertet
			return rc;
		}
		
	}
}
