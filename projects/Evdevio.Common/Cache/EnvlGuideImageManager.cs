/*
 * Hands out cache file names for drug-taking guide images in a ring of 20: a sequence file holds
 * the index to use next, each call builds the name from it and writes back the following index,
 * wrapping from 20 to 1. The lock only guards creating the singleton.
 */
using System.IO;

namespace Evdevio.Cache
{
    public class EnvlGuideImageManager
    {
        private const int MAX_FILE_INDEX_VALUE = 20;

        private const string SEQ_FILE_NAME = "envlimg.seq";

        private static object syncLock = new object();
        
        private static volatile EnvlGuideImageManager instance;

        private EnvlGuideImageManager()
        {
        }

        public static EnvlGuideImageManager Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (syncLock)
                    {
                        if (instance == null)
                        {
                            instance = new EnvlGuideImageManager();
                        }
                    }
                }

                return instance;
            }
        }

        public string GetCacheFilename()
        {
            string filepath = string.Empty;
            string seqFilePath = Path.Combine(Global.AppDirectoryManager.Instance.SequenceDir, SEQ_FILE_NAME);
            string inputText = string.Empty;

            if (File.Exists(seqFilePath))
            {
                inputText = File.ReadAllText(seqFilePath);
            }
            else
            {
                // 최초생성인 경우 1로 세팅
                inputText = "1";
            }

            // Throws if the sequence file holds anything that is not an integer.
            int srcValue = int.Parse(inputText);

            // With srcValue 7 the result is CacheDir\b5drugtaking7.jpg, and 8 is stored for the
            // next call.
            filepath = "b5drugtaking" + srcValue + ".jpg";
            filepath = Path.Combine(Global.AppDirectoryManager.Instance.CacheDir, filepath);

            // 순번 증가시키기...
            srcValue++;
            // After 20 the index goes back to 1, so at most 20 names are used and older files are
            // reused in turn.
            if (srcValue > MAX_FILE_INDEX_VALUE)
            {
                // 최대 이후 리셋
                srcValue = 1;
            }

            // The next index is saved before returning, so each call moves the sequence on even if
            // the caller never writes the file.
            File.WriteAllText(seqFilePath, srcValue.ToString());

            return filepath;
        }
    }
}
