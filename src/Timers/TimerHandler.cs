/*
 * Runs timed OCR passes over the watched folders. Each tick stops the timers and reads the record
 * of processed files into shared state. When the current mode allows OCR, it walks every
 * not-deleted folder that exists on disk and hands each folder to OCRNewAndUpdatedFiles. The mode
 * is checked again before each folder and each file, so a pass can end partway through. The shared
 * flags Program.isTimerRunning and Program.isManuallyStopped decide whether the timers start again
 * afterwards.
 */
using System;
using System.IO;
using GarleRel.Helpers;
using GarleRel.OCR;
using GarleRel.DAL;
using System.Collections.Generic;
using System.Timers;


namespace GarleRel.Timers
{
    public static class TimerHandler
    {
        //Checks whether OCR can run and gets OCR done for the images in the watched folders
        public static void TimerElapsed(object sender, ElapsedEventArgs e)
        {
            // Timers are stopped before any work, and every exit path below starts them again
            // unless the user stopped the service manually.
            helper.StopTimers();
            // A run already in progress makes this tick back off and only restart the timer,
            // so folder passes never overlap; the running pass alone clears its flag.
            if (Program.isTimerRunning)
            {
                if (!Program.isManuallyStopped)
                {
                    helper.StartTimers();
                }
                return;
            }
            try
            {

                Program.isTimerRunning = true;
                // The record is reloaded on every tick before any folder runs, and
                // OCRNewAndUpdatedFiles writes it back after each folder.
                Program.ocredBatch = helper.readOCReddFiles();
                DateTime startTime = DateTime.Now;
                if (helper.CanOCRRunInThisMode())
                {

                    // The list is created only once and kept across ticks.
                    if (Program.inprogressFiles == null)
                    {
                        Program.inprogressFiles = new List<string>();
                    }
                    Folder f = new Folder();
                    foreach (Folder fldr in f.GetAllNotDeletedRows())
                    {
                        // Folders missing on disk are skipped without a message, and a mode change
                        // between folders ends the whole pass.
                        if (Directory.Exists(fldr.FolderName))
                        {   if(helper.CanOCRRunInThisMode())
                            {
                                OCRNewAndUpdatedFiles(fldr);
                            }                                                
                            else
                            {    if (!Program.isManuallyStopped)
                                {
                                    helper.StartTimers();                                        
                                }
                                break;
                            }                                                        
                        }
                    }
                }
                else
                {
                    if (!Program.isManuallyStopped)
                    {
                        helper.StartTimers();
                    }
                    // Returning here still runs the finally block, which clears isTimerRunning
                    // when the service was not manually stopped.
                    return;
                }
                DateTime endTime = DateTime.Now;
                double timediff = (startTime - endTime).TotalMinutes;
            }
            catch (Exception exc)
            {
                helper.AddToolstrip("OCR failed: " + exc.Message);
                helper.LogMessage("OCR Error : " + exc.Message + " " + exc.Message);
            }
            finally
            {
                // After a manual stop, the running flag stays set and the timers stay off, so
                // further ticks do nothing until the service is started again.
                if (!Program.isManuallyStopped)
                {
                    Program.isTimerRunning = false;
                    helper.StartTimers();
                }
                else
                {
                   helper.AddToolstrip(Program.ProductName + " is manually stopped. Press START button to resume the OCR service");
                }
            }
        }

        //OCR new and updated files only
        private static void OCRNewAndUpdatedFiles(Folder fldr)
        {
            // Cleanup runs once per folder, before its files are listed.
            helper.ClearSystemFolder();
            helper.deleteOlderLogFiles();
            // A null or empty list skips straight to writing the processed-file record.
            List<FileInf> filesToBeOCRed = helper.GetFilesFrom(fldr.FolderName, fldr.SubFolders);
            if (filesToBeOCRed != null)
            {
               
                if (filesToBeOCRed.Count > 0)
                {
                    foreach (FileInf ff in filesToBeOCRed)
                    {
                        // If the mode no longer allows OCR, the loop ends and the remaining files
                        // wait for a later tick.
                        if (helper.CanOCRRunInThisMode())
                        {
                            ;
                        }
                        else
                        {
                            break;
                        }
                        // Processing of this folder stops if the user removed it in the middle of
                        // the pass.
                        if (helper.HasUserRemovedMagicFolderInBtwn(fldr.FolderName, fldr.SubFolders))
                        {
                            break;
                        }
                        // Locked files are only logged and are picked up again on a later tick,
                        // and an OCR failure on one file is reported without stopping the loop.
                        if (!helper.IsFileLocked(ff.FullName))
                        {
                            try
                            {
                               
                                OCR.OCR.DoOCR(ff.FullName);
                            }
                            catch (Exception exc)
                            {
                                helper.AddToolstrip("OCR failed: " + ff.FullName);
                                helper.LogMessage("OCR Error : " + exc.Message + " " + exc.Message);
                            }
                        }
                        else
                        {
                            helper.LogMessage("Cannot OCR : " + ff.FullName);
                           helper.LogMessage("Cannot OCR Reason : This file is still being written to or copied from / being processed by or open in another thread or program . We will try it again");
                        }
                        helper.AddToolstrip("Looking for new scanned files........... ");                       
                    }
                }            
            }
            // The record is written even when no files were found or the loop ended early.
            helper.writeOcredFiles();
            
        }   
    }
}
