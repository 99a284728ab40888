/*
 * Console tool that refreshes an installed report folder from a new set of source files while
 * keeping local customizations. Main checks the three arguments and the drive, then Update runs
 * the sequence. First it works out the report folder from the registry or the system drive and
 * opens a timestamped log. Next it moves or copies the existing folder to a backup and deletes the
 * old language template folders. Then it copies in the new files and applies the current culture's
 * templates. Finally it copies customized and site-info folders back from the backup and writes
 * the folder path to the registry. The instance fields ReportFolder, LogFileDir and logStream are
 * set at the start of Update and read by every later helper, so the helpers only work after that
 * setup has run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Microsoft.Win32;
using System.Security.Principal;
using System.Threading;

namespace AquariusReportUpdater
{
    /// <summary>
    /// Holds the paths and the open log for one update run; Main creates a single instance and
    /// calls Update once.
    /// </summary>
    internal class AquariusReportUpdater
    {
        /// <summary>
        /// These relative paths are joined under ReportFolder and under the backup folder alike, so
        /// a restore finds the same subtree on both sides; Windows accepts the mixed '/' and '\'
        /// separators.
        /// </summary>
        private const string ReportTemplateFolder = "AquariusReport/ReportTemplate";
        private const string SiteInfoFolder = "AquariusReport/ReportTemplate/SiteInfo";
        private const string CustomizedReportTemplateFolder = "CustomizedAquariusReport\\ReportTemplate";
        private const string CustomizedTemplatesFolder = "CustomizedAquariusReport";
        private const string CustomizedSourceFolder = "AquariusReport/Source/CustomizedReport";
        private const string ReportsDotFilePath = "AquariusReport/Source/Reports.dot";
        /// <summary>
        /// Used when the first argument is null or empty and an existing report folder has to be
        /// backed up.
        /// </summary>
        private const string DefaultBackUpDir = "C:\\AQi\\_Backup";

        //Report folder registry key path
        private const string regReport = @"Software\DrasaBex\IIVS\Report";
        /// <summary>
        /// Value name read from HKLM in Update and written to both HKCU and HKLM by UpdateRegistry.
        /// </summary>
        private const string keyReport = "ReportFolder";

        /// <summary>
        /// Update compares the registry path against this value to decide whether templates must
        /// also be prepared inside a non-default report path.
        /// </summary>
        private const string DefaultReportPath = @"C:\AquariusShared\AquariusReport";

        /// <summary>
        /// Starts as a bare folder name; Update turns it into a full path such as
        /// "C:\AquariusShared" or a registry-derived location before any helper uses it.
        /// </summary>
        private string ReportFolder = "AquariusShared";
        private string LogFileDir = "AquariusReportUpdateLogs";
        private string SystemDrive = "C:";

        /// <summary>
        /// Suffixes of the per-language template folders that DeleteLangDirectory removes, e.g.
        /// "ReportTemplate.fr".
        /// </summary>
        private string[] Language = new string[] { "de", "en", "es", "fr", "it", "jp", "pt"};

        /// <summary>
        /// Stays null until Update creates the log file, so the helpers that write to it directly
        /// must only run after that point.
        /// </summary>
        private StreamWriter logStream = null;

        /// <summary>
        /// Entry point; argument order is backup directory, source files directory, then system
        /// drive.
        /// </summary>
        static void Main(string[] args)
        {
            //arg1 - backup directory, arg2 - source files directory, arg3 - system drive
            if (null == args || args.Length < 3)
            {
                Usage();
                return;
            }

            AquariusReportUpdater ru = new AquariusReportUpdater();

            // A bare drive letter such as "D" becomes "D:" here, so the existence check below
            // tests a drive path rather than a relative folder name.
            string sysDrive = args[2];
            if (!sysDrive.Contains(Path.VolumeSeparatorChar.ToString()))
            {
                sysDrive += Path.VolumeSeparatorChar;
            }

            //ensure drive exists.
            if (!Directory.Exists(sysDrive))
            {
                Console.WriteLine("Invalid system drive path. Please specify a valid system drive path");
                Usage();
                return;
            }

            // The drive passed on has a volume separator but may still lack a trailing directory
            // separator; Update adds it.
            ru.Update(args[0], args[1], sysDrive);
        }

        private static void Usage()
        {
            Console.WriteLine("AquariusReportUpdater Usage:");
            Console.WriteLine("AquariusReportUpdater.exe \"BackupDirPath\" \"SourceFilesPath\" \"SysDrive\"");
        }

        /// <summary>
        /// Runs the whole update in a fixed order: back up, delete the language folders, copy the
        /// new files, apply the language, restore customizations, then update the registry. The
        /// restores run after the copy so that customized files overwrite the freshly installed
        /// ones. Any exception stops the remaining steps and is reported through the log if it is
        /// already open.
        /// </summary>
        private void Update(String backupDir, String sourceFilesDir, String sysDrive)
        {
            try
            {
                this.SystemDrive = sysDrive;
                // Without the trailing separator, Path.Combine("C:", "AquariusShared") would give
                // the drive-relative "C:AquariusShared" instead of "C:\AquariusShared".
                if (!SystemDrive.Contains(Path.DirectorySeparatorChar.ToString()))
                {
                    SystemDrive += Path.DirectorySeparatorChar;
                }

                //set drives for fullpath
                this.ReportFolder = Path.Combine(SystemDrive, this.ReportFolder);
                this.LogFileDir = Path.Combine(SystemDrive, this.LogFileDir);

                //get report folder from registry
                RegistryKey reportKey = Registry.LocalMachine.OpenSubKey(regReport, false);
                // The default is kept only when the HKLM key itself is missing; that keeps
                // templates out of a second location.
                string sUserFilePath = DefaultReportPath;
                if (null != reportKey)
                {
                    // This yields null when the value is absent; the report folder then stays under
                    // the system drive and no templates are copied to another path.
                    sUserFilePath = (string)reportKey.GetValue(keyReport);   //Path to AquariusShared'AquariusReport'

                    //Do not overwrite if path is null or not match the learned path pattern
                    if (!string.IsNullOrEmpty(sUserFilePath))
                    {
                        String sDefaultShared = "AquariusShared";

                        // Worked example: a value of "D:\Data\AquariusShared\AquariusReport" gives
                        // index 8, the prefix "D:\Data\", a ReportFolder of
                        // "D:\Data\AquariusShared" and a LogFileDir of
                        // "D:\AquariusReportUpdateLogs". A value without "AquariusShared" leaves
                        // both paths on the system drive.
                        int iindex = sUserFilePath.LastIndexOf(sDefaultShared);
                        if (-1 != iindex)
                        {
                            String sCustomPath = sUserFilePath.Substring(0, iindex);
                            ReportFolder = Path.Combine(sCustomPath, sDefaultShared); //reset path to user defined path without trailing 'Report'

                            //Reset logPath to Path Root for user defined path
                            String root_path = Path.GetPathRoot(sUserFilePath); //Get the root for user defined path                            
                            LogFileDir = Path.Combine(root_path, "AquariusReportUpdateLogs");
                        }
                    }
                }

                string sBackupPath = backupDir;

                //Log
                if (!Directory.Exists(LogFileDir))
                {
                    Directory.CreateDirectory(LogFileDir);
                }

                // The second-resolution timestamp in the name gives each run its own log file.
                string LogFile = Path.Combine(LogFileDir, "AquariusReportUpdaterLog_" + DateTime.Now.ToString("ddMMyy_HHmmss") + ".txt");
                logStream = new StreamWriter(LogFile);
                Console.WriteLine("Update Log Created: " + LogFile);
                logStream.WriteLine("AquariusReportUpdater started " + DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss."));

                //check for customized template folder and source folder
                bool bCustomizedTemplate = false, bCustomizedSourceFolder = false;
                // Backup and customization detection run only when there is an existing
                // installation; on a fresh folder the later restore copies find no source and do
                // nothing.
                if (Directory.Exists(ReportFolder))
                {
                    //Check if customized report template exists
                    bCustomizedTemplate = CheckForCustomizedTemplateFolder();
                    bCustomizedSourceFolder = CheckForCustomizedSourceFolder();

                    if (bCustomizedTemplate)
                    {
                        PrintMessageToScreenAndLog(@"Customized template folder detected: " + Path.Combine(ReportFolder, CustomizedTemplatesFolder));
                    }

                    if (bCustomizedSourceFolder)
                    {
                        PrintMessageToScreenAndLog(@"Customized source folder detected: " + Path.Combine(ReportFolder, CustomizedSourceFolder));
                    }

                    // This fallback and the AquariusShared subfolder are applied only inside this
                    // branch, so without an existing folder the restore steps use the raw backup
                    // argument.
                    if (string.IsNullOrEmpty(sBackupPath))
                        sBackupPath = DefaultBackUpDir;

                    string sBackupRoot = sBackupPath;
                    // Example: a root of "E:\Bak" gives "E:\Bak\AquariusShared", or
                    // "E:\Bak\AquariusShared_ddMMyy_HHmmss" if that folder already exists, so an
                    // earlier backup is never merged into.
                    sBackupPath = Path.Combine(sBackupPath, "AquariusShared");

                    // Check if backup location already exists. If so, add a timestamp.
                    if (Directory.Exists(sBackupPath))
                    {
                        sBackupPath = Path.Combine(sBackupRoot, "AquariusShared_" + DateTime.Now.ToString("ddMMyy_HHmmss"));
                    }

                    //Backup up files
                    this.BackUpReportFiles(sBackupPath);
                }

                // Remove the old localization directories used for report template files
                string reportTemplateLocation = Path.Combine(ReportFolder, ReportTemplateFolder);
                this.PrintMessageToScreenAndLog("Start deleting language report folder from: " + reportTemplateLocation);
                // The template path with a language suffix names sibling folders such as
                // "...\AquariusReport/ReportTemplate.de", which are removed before new ones are
                // copied in.
                this.DeleteLangDirectory(reportTemplateLocation, true);
                this.PrintMessageToScreenAndLog("Finished deleting language report folder from: " + reportTemplateLocation);

                // Copy the new files to the destination directory
                this.PrintMessageToScreenAndLog("Start Updating report files from: " + sourceFilesDir);
                // Files are copied over with overwrite enabled and each one is logged; files
                // present only in the destination are left in place.
                this.CopyDirectory(sourceFilesDir, ReportFolder, true);
                this.PrintMessageToScreenAndLog("Finished Updating report files from: " + sourceFilesDir);

                //Language settings
                this.SetUpLanguage();

                // A non-default registry path also gets its ReportTemplate filled from its own
                // ReportTemplateNoLib folder; the null case from a missing value is skipped here.
                if (!string.IsNullOrEmpty(sUserFilePath) && sUserFilePath != DefaultReportPath)
                {
                    //copy templates to new path
                    CopyReportTemplates(sUserFilePath);
                }
                
                //restore customized template folder, source files and Site info folder
                if (bCustomizedTemplate)
                {
                    this.RestoreCustomizedTemplateFolder(sBackupPath);
                }

                if (bCustomizedSourceFolder)
                {
                    this.RestoreCustomizedSourceFolder(sBackupPath);
                }

                // Runs unconditionally; if the backup has no SiteInfo folder, CopyDirectory
                // returns without doing anything.
                this.RestoreSiteInfoFolder(sBackupPath);

                //update registry with report folder path
                this.UpdateRegistry();
            }
            catch (Exception ge)
            {
                this.PrintMessageToScreenAndLog("Exception while backing up reports: " + ge.Message);
            }
            finally
            {
                // Close and Dispose are both called; the log is released whether the run succeeded
                // or threw.
                if (null != logStream)
                {
                    logStream.Close();
                    logStream.Dispose();
                }
            }
        }

        /// <summary>
        /// Check if customized template present
        /// </summary>
        /// <returns></returns>
        private bool CheckForCustomizedTemplateFolder()
        {
            if (string.IsNullOrEmpty(this.ReportFolder) || !Directory.Exists(this.ReportFolder))
            {
                return false;
            }

            return Directory.Exists(Path.Combine(this.ReportFolder, CustomizedTemplatesFolder));
        }

        private bool CheckForCustomizedSourceFolder()
        {
            if (string.IsNullOrEmpty(this.ReportFolder) || !Directory.Exists(this.ReportFolder))
            {
                return false;
            }

            return Directory.Exists(Path.Combine(this.ReportFolder, CustomizedSourceFolder));
        }

        private void BackUpReportFiles(String backupFolder)
        {
            try
            {
                this.PrintMessageToScreenAndLog("Backup Directory: " + backupFolder + "\nStart backing up files...");
                // Moving is tried first; it fails, for example, when the backup is on another
                // volume or the backup path already exists, and the recursive copy is used
                // instead, which leaves the original in place.
                Directory.Move(this.ReportFolder, backupFolder);
                this.PrintMessageToScreenAndLog("Finished backing up files...");
            }
            catch
            {
                // Copying without logging skips the per-file messages, and no completion message
                // is printed on this path.
                this.CopyDirectory(this.ReportFolder, backupFolder, false);
            }
        }

        /// <summary>
        /// Copies source into destination recursively, creating folders as needed and overwriting
        /// files with the same name. It returns silently when the source is missing, which the
        /// restore methods rely on for optional folders. When bWriteLog is true it writes to
        /// logStream directly, so that stream must already be open.
        /// </summary>
        private void CopyDirectory(string source, string destination, bool bWriteLog)
        {
            if (string.IsNullOrEmpty(source) || !Directory.Exists(source) || string.IsNullOrEmpty(destination))
            {
                return;
            }

            // Create the destination directory
            if (!Directory.Exists(destination))
            {
                Directory.CreateDirectory(destination);
            }

            // Cache directories before we start copying
            DirectoryInfo dir = new DirectoryInfo(source);

            // Copy all files in the source folder
            foreach (FileInfo file in dir.GetFiles())
            {
                file.CopyTo(Path.Combine(destination, file.Name), true);

                if (bWriteLog)
                {
                    logStream.WriteLine("Overwriting.. " + file.FullName);
                }
            }

            // Recurse through all sub folders to make sure they are copied
            foreach (DirectoryInfo subdir in dir.GetDirectories())
            {
                // Each subfolder is copied to the same name under destination, so the whole tree
                // structure is kept.
                CopyDirectory(subdir.FullName, Path.Combine(destination, subdir.Name), bWriteLog);
            }
        }       

        private void DeleteLangDirectory(string path, bool bWriteLog)
        {
            try
            {
                // The try surrounds the whole loop, so the first failed delete also skips the
                // remaining languages.
                foreach (string sLang in Language)
                {
                    string viewerLang2Digit = string.Format("{0}.{1}", path, sLang);
                    if (!string.IsNullOrEmpty(viewerLang2Digit) && Directory.Exists(viewerLang2Digit))
                    {
                        DirectoryInfo myDirIfor = new DirectoryInfo(viewerLang2Digit);
                        // Deleting with true removes the folder together with all of its contents.
                        myDirIfor.Delete(true);

                        if (bWriteLog)
                        {
                            logStream.WriteLine("Language directory deleted: " + viewerLang2Digit);
                        }
                    }
                }
            }
            catch (Exception ge)
            {
                this.PrintMessageToScreenAndLog("Exception while deleteing language directory: " + ge.Message);
            }
        }

        /// <summary>
        /// Copies the backed-up customized folder to the same relative path under the new report
        /// folder, replacing installed files with the same names.
        /// </summary>
        private void RestoreCustomizedTemplateFolder(String backupFolder)
        {
            // Restore Customized reports if present
            this.PrintMessageToScreenAndLog("Restoring Customized templates");

            this.CopyDirectory(Path.Combine(backupFolder, CustomizedTemplatesFolder),
                               Path.Combine(this.ReportFolder, CustomizedTemplatesFolder), false);

            this.PrintMessageToScreenAndLog("Finished restoring Customized templates");
        }

        private void RestoreCustomizedSourceFolder(String backupFolder)
        {
            this.PrintMessageToScreenAndLog("Restoring Customized Source files");

            string srcPath = Path.Combine(backupFolder, CustomizedSourceFolder);
            string destPath = Path.Combine(this.ReportFolder, CustomizedSourceFolder);
            this.CopyDirectory(srcPath, destPath, false);

            // If the restored customized folder contains a Reports.dot, it also replaces the main
            // Reports.dot at AquariusReport/Source, so the customized version wins over the newly
            // installed one.
            string custSplate = Path.Combine(destPath, "Reports.dot");
            string setupSplate = Path.Combine(this.ReportFolder, ReportsDotFilePath);
            if (File.Exists(custSplate))
            {
                File.Copy(custSplate, setupSplate, true);
            }

            this.PrintMessageToScreenAndLog("Finished restoring Customized Source files");
        }

        private void RestoreSiteInfoFolder(String backupFolder)
        {
            this.PrintMessageToScreenAndLog("Restoring Site Info files");

            // Both sides use the same relative SiteInfo path, so the backed-up site files return
            // to where they were before the update.
            string srcPath = Path.Combine(backupFolder, SiteInfoFolder);
            string destPath = Path.Combine(this.ReportFolder, SiteInfoFolder);
            this.CopyDirectory(srcPath, destPath, false);

            this.PrintMessageToScreenAndLog("Finished restoring Site Info files");
        }

        //Copy language files
        private void SetUpLanguage()
        {
            try
            {
                this.PrintMessageToScreenAndLog("Copy language files");

                string sReport = Path.Combine(this.ReportFolder, ReportTemplateFolder);
                //Check on report template exists
                if (!Directory.Exists(sReport))
                {
                    return;
                }

                string sReportLocal = string.Empty;

                // The checks run in order and the first match wins. Japanese is matched on the
                // full CurrentCulture name and Spanish on CurrentCulture, while the rest use
                // CurrentUICulture; e.g. a UI culture of "fr-CA" selects ".fr". English and any
                // unlisted language copy nothing and keep the base templates.
                if (Thread.CurrentThread.CurrentCulture.Name == "ja-JP")
                {
                    sReportLocal = sReport + ".jp";
                }
                else if (Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "fr")
                {
                    sReportLocal = sReport + ".fr";
                }
                else if (Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "pt")
                {
                    sReportLocal = sReport + ".pt";
                }
                else if (Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName == "es")
                {
                    sReportLocal = sReport + ".es";
                }
                else if (Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "de")
                {
                    sReportLocal = sReport + ".de";
                }
                else if (Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "it")
                {
                    sReportLocal = sReport + ".it";
                }

                if (!String.IsNullOrEmpty(sReportLocal))
                {
                    this.CopyDirectory(sReportLocal, sReport, true);
                    this.PrintMessageToScreenAndLog("Copied " + sReportLocal + " to " + sReport);
                }
            }
            catch (Exception ge)
            {
                this.PrintMessageToScreenAndLog("Exception while setting up language: " + ge.Message);
            }             
        }

        /// <summary>
        /// Writes the same path, ReportFolder plus "AquariusReport", under both HKCU and HKLM;
        /// CreateSubKey opens an existing key or creates it, in both cases writable.
        /// </summary>
        private void UpdateRegistry()
        {
            this.PrintMessageToScreenAndLog("Updating the registry with the report folder path");

            RegistryKey reportKey;
            reportKey = Registry.CurrentUser.CreateSubKey(regReport); //Report
            if (null != reportKey)
            {
                reportKey.SetValue(keyReport, Path.Combine(ReportFolder, "AquariusReport")); // "C:\AquariusShared\AquariusReport" -> HKEY_CURRENT_USER\SOFTWARE\DrasaBex\IIVS\Report
            }

            reportKey = Registry.LocalMachine.CreateSubKey(regReport); //Report
            if (null != reportKey)
            {
                reportKey.SetValue(keyReport, Path.Combine(ReportFolder, "AquariusReport")); // "C:\AquariusShared\AquariusReport" -> HKEY_LOCAL_MACHINE\SOFTWARE\DrasaBex\IIVS\Report
            }
        }

        // Copy Report templates(based on the existing templates) to new location if the user have chosen new location
        private void CopyReportTemplates(string reportPath)
        {
            string srcReportTemplateLocation = Path.Combine(reportPath, "ReportTemplateNoLib"); //Reports are under the new path
            string destReportTemplateLocation = Path.Combine(reportPath, "ReportTemplate"); //Reports are under the new path
            this.PrintMessageToScreenAndLog("Start copying report templates for the report folder where path is not default.");
            
            // Copy Report templates to the new report path
            this.CopyDirectory(srcReportTemplateLocation, destReportTemplateLocation, true);

            this.PrintMessageToScreenAndLog("Finished copying report templates for the report folder where path is not default.");
        }

        /// <summary>
        /// Messages written before the log is opened, or after it has been closed, go only to the
        /// console.
        /// </summary>
        private void PrintMessageToScreenAndLog(String message)
        {
            if (null != this.logStream)
            {
                this.logStream.WriteLine(message);
            }

            Console.WriteLine(message);
        }
    }
}
