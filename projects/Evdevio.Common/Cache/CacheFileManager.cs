/*
 * Keeps an in-memory index of the drug image and pictogram image files on disk, keyed by file
 * name, so callers can find a cached image or store a new one. The lazily built singleton scans
 * both directories once, for gif, jpg, jpeg and png files, in its constructor; after that, lookups
 * and writes go through the two dictionaries, each with its own lock. A write overwrites the file
 * on disk, then adds or refreshes the index entry. Files changed on disk by other means are not
 * seen, except that a drug image lookup returns null when its file has gone.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Evdevio.Global;
using slf4net;

namespace Evdevio.Cache
{
    public class CacheFileManager
    {
        private static readonly ILogger _logger = LoggerFactory.GetLogger(typeof(CacheFileManager));
        
        /// <summary>
        /// Volatile so the double-checked read in Instance does not see a half-built object.
        /// </summary>
        private static volatile CacheFileManager instance;

        private static object initLock = new object();
        /// <summary>
        /// Guards drugImageDictionary, while pictoDicLock guards the pictogram dictionary, so
        /// writes to the two can run at the same time.
        /// </summary>
        private static object drugDicLock = new object();
        private static object pictoDicLock = new object();

        /// <summary>
        /// These static fields are set only by the private constructor, so they hold values only
        /// once Instance has been read.
        /// </summary>
        private static string drugImageDirectory = null;
        private static string pictogramImageDirectory = null;

        private static Dictionary<string, FileResource> drugImageDictionary;
        private static Dictionary<string, FileResource> pictogramImageDictionary; 

        private CacheFileManager()
        {
            drugImageDirectory = AppDirectoryManager.Instance.DrugImageDir;
            pictogramImageDirectory = AppDirectoryManager.Instance.PictoImageDir;

            drugImageDictionary = new Dictionary<string, FileResource>();
            pictogramImageDictionary = new Dictionary<string, FileResource>();

            // Each extension needs its own scan because EnumerateFiles takes a single pattern.
            LoadFileInfo(drugImageDirectory, drugImageDictionary, "*.gif");
            LoadFileInfo(drugImageDirectory, drugImageDictionary, "*.jpg");
            LoadFileInfo(drugImageDirectory, drugImageDictionary, "*.jpeg");
            LoadFileInfo(drugImageDirectory, drugImageDictionary, "*.png");

            LoadFileInfo(pictogramImageDirectory, pictogramImageDictionary, "*.gif");
            LoadFileInfo(pictogramImageDirectory, pictogramImageDictionary, "*.jpg");
            LoadFileInfo(pictogramImageDirectory, pictogramImageDictionary, "*.jpeg");
            LoadFileInfo(pictogramImageDirectory, pictogramImageDictionary, "*.png");
        }

        public static CacheFileManager Instance
        {
            get
            {
                if (instance == null)
                {
                    // The second null check inside the lock stops two threads that both saw null
                    // from building two instances and scanning the directories twice.
                    lock (initLock)
                    {
                        if (instance == null)
                        {
                            instance = new CacheFileManager();
                        }
                    }
                }

                return instance;
            }
        }

        private void LoadFileInfo(String dirname, Dictionary<string, FileResource> fileDictionary, String searchOption)
        {
            // If the directory does not exist, EnumerateFiles throws and the constructor, and with
            // it Instance, fails.
            String[] originalFiles = Directory.EnumerateFiles(dirname, searchOption).ToArray();
            foreach (String fullFilename in originalFiles)
            {
                FileResource res = new FileResource();
                res.Path = dirname;
                // The key is the part after the last backslash, lowercased: C:\img\Tab01.PNG
                // becomes tab01.png, while AbsolutePath keeps the full name as found.
                res.Filename = fullFilename.Substring(fullFilename.LastIndexOf("\\") + 1).ToLower();
                res.AbsolutePath = fullFilename;
                // At load this is the file's creation time on disk; a later write replaces it with
                // the time of that write.
                res.FileCreateTime = new DateTimeOffset(File.GetCreationTime(fullFilename));

                // Add throws if the key is already present.
                fileDictionary.Add(res.Filename, res);
            }
        }

        #region imageCache check
        /// <summary>
        /// The lookup uses filename exactly as passed, so it must already be lowercase to match an
        /// entry loaded at startup.
        /// </summary>
        public FileResource FindDrugImageFile(string filename)
        {
            FileResource res = null;

            try
            {
                lock (drugDicLock)
                {
                    // A missing key throws KeyNotFoundException, which is caught below and logged
                    // at trace level, leaving res null.
                    res = drugImageDictionary[filename];
                }
            }
            catch (KeyNotFoundException knfe)
            {
                _logger.Trace("[Method]FindDrugImageFile - Not Fount Key: {0}-{1}", filename, knfe.ToString());
            }

            // 예외상황 - PROD-237
            if (res != null && !File.Exists(res.AbsolutePath))
            {
                // The index can outlive the file, so an entry whose file is gone is reported as
                // not found; the entry itself stays in the dictionary.
                res = null;
            }

            return res;
        }

        public FileResource UpdateDrugImageFile(string filename, byte[] fileContent)
        {
            lock (drugDicLock)
            {
                // The lock covers the disk write as well as the dictionary change, so two drug
                // image writes never interleave.
                return UpdateCacheFile(filename, fileContent,
                    drugImageDirectory, drugImageDictionary);
            }
        }

        public FileResource UpdatePictogramImageFile(string filename, byte[] fileContent)
        {
            lock (pictoDicLock)
            {
                return UpdateCacheFile(filename, fileContent,
                    pictogramImageDirectory, pictogramImageDictionary);
            }
        }

        /// <summary>
        /// Callers must hold the lock of the dictionary passed in; it looks up any existing entry,
        /// writes fileContent to fileDirectory\filename, then adds a new entry or refreshes the old
        /// one's time.
        /// </summary>
        private FileResource UpdateCacheFile(string filename, byte[] fileContent,
            String fileDirectory, Dictionary<string, FileResource> dictionary)
        {
            FileResource resource = null;

            try
            {
                // A missing key throws and is swallowed, leaving resource null so the new-entry
                // branch runs after the write.
                resource = dictionary[filename];
            }
            catch
            {
                // skip
            }
            
            try
            {
                String filepath = fileDirectory + "\\" + filename;
                // FileMode.Create truncates an existing file or creates a new one, so the write
                // replaces the whole content.
                FileStream target = new FileStream(filepath, System.IO.FileMode.Create, FileAccess.Write);
                target.Write(fileContent, 0, fileContent.Length);
                target.Close();

                // The entry is made only after the write succeeded; if writing throws, the
                // dictionary is unchanged and the old entry or null is returned.
                if (resource == null)
                {
                    // 신규 생성
                    resource = new FileResource();
                    // Stored under filename exactly as passed, without lowercasing.
                    resource.Filename = filename;
                    resource.AbsolutePath = filepath;
                    resource.Path = fileDirectory;
                    resource.FileCreateTime = DateTimeOffset.Now;

                    dictionary.Add(resource.Filename, resource);
                }
                else
                {
                    // 캐쉬정보갱신
                    resource.FileCreateTime = DateTimeOffset.Now;
                }
            }
            catch (System.Exception e)
            {
                _logger.Error(e, "[Method]AddCacheFile - 파일 쓰기 에러");
            }

            return resource;
        }
        #endregion
    }
}
