/*
 * Reads and writes, for each offline backup application type, how many days previous recognition
 * jobs are kept, stored as a DWORD under a per-type subkey of HKEY_LOCAL_MACHINE. LoadDataSet
 * builds one table row per enum member from the registry, and SaveToRegistry writes one type's
 * count back. Both use the enum member's name as the subkey name, so a row's name can be passed
 * straight to SaveToRegistry.
 */
using SpeechExecLogTool.DragonSettings.DragonOfflineBackup.DSDRAGONOFFLINEBACKUPTableAdapters;
using System;
using System.Linq;
using SpeechExecLogTool.Wrapper;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;

namespace SpeechExecLogTool.DragonSettings.DragonOfflineBackup
{
  public class DSDragonOfflineBackupWrapper
  {
    const string REGKEY_SPEECHEXEC_ROOT_KEY_BASE = @"SOFTWARE\Zentevik Speech\SpeechExec\";
    const string REGKEY_NAME_KEEP_PREVIOUS_RECOGNITION_JOBS_FOR_X_DAYS = "KeepPreviousRecognitionJobsForXDays";

    public static DSDRAGONOFFLINEBACKUP LoadDataSet()
    {
      var dsDragonOfflineBackup = new DSDRAGONOFFLINEBACKUP();

      // Each enum member is looked up under the base path joined with its name.
      foreach (var appType in Enum.GetValues(typeof(OfflineBackupAppType)))
      {
        int keepForXDays = 0;
        bool keyMissingOrUnreadable = false;

        try
        {
          using (var keyLM = Registry.LocalMachine.OpenSubKey(Path.Combine(REGKEY_SPEECHEXEC_ROOT_KEY_BASE, appType.ToString()), false))
          {
            if (keyLM != null)
            {
              object val = keyLM.GetValue(REGKEY_NAME_KEEP_PREVIOUS_RECOGNITION_JOBS_FOR_X_DAYS, null);
              if (val != null)
              {
                // A value stored as anything but a 32-bit integer throws here and is handled like
                // an unreadable key.
                keepForXDays = (int)val;
              }
            }
            else
            {
              keyMissingOrUnreadable = true;
            }
          }
        }
        catch
        {
          keyMissingOrUnreadable = true;
        }


        // Enabled is true only for a readable key with a positive count, e.g. a missing key gives
        // (name, false, 0) and a value of 7 gives (name, true, 7).
        dsDragonOfflineBackup.T.AddTRow(appType.ToString(), (!keyMissingOrUnreadable && (keepForXDays > 0)), keepForXDays);

      }

      return dsDragonOfflineBackup;
    }

    public static void SaveToRegistry(string appType, int keepBackupsForXDays)
    {
      string regKeyLM = Path.Combine(REGKEY_SPEECHEXEC_ROOT_KEY_BASE, appType);

      RegistryKey keyLM = Registry.LocalMachine.OpenSubKey(regKeyLM, true);
      
      if (keyLM == null)
      {
        // A zero or negative count never creates a subkey that does not exist yet.
        if (keepBackupsForXDays > 0)
        {
          Registry.LocalMachine.CreateSubKey(regKeyLM, true).Close();
        }
      }
      else
      {
        keyLM.Close();
      }

      // Reopened so that one writable handle serves both an existing and a just-created key; it
      // stays null when nothing was created.
      keyLM = Registry.LocalMachine.OpenSubKey(regKeyLM, true);
      if (keyLM != null)
      {
        bool foundKeepPreviousRecognitionJobsForXDaysValue = keyLM.GetValueNames().Contains(REGKEY_NAME_KEEP_PREVIOUS_RECOGNITION_JOBS_FOR_X_DAYS);
        // A nonpositive count is written only over an existing value, so disabling stores that
        // count in place of the old one, while an absent value stays absent.
        if ((keepBackupsForXDays > 0) | foundKeepPreviousRecognitionJobsForXDaysValue)
        {
          keyLM.SetValue(REGKEY_NAME_KEEP_PREVIOUS_RECOGNITION_JOBS_FOR_X_DAYS, keepBackupsForXDays, RegistryValueKind.DWord);
        }
        keyLM.Close();
      }

    }

    

  }
}
