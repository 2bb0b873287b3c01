/*
 * Declares a progress callback that reports a value within a min-to-max range.
 */
using System.ServiceProcess;

namespace HAVAFullSetup.Encrypt
{
public delegate void CryptoProgressCallBack(int min, int max, int value);

}
