/*
 * One cached image: directory, full path, name used as key, and time stamp.
 */
using System;

namespace Evdevio.Cache
{
    public class FileResource
    {
        public String Path { get; set; }
        public String AbsolutePath { get; set; }
        public String Filename { get; set; }
        public DateTimeOffset FileCreateTime { get; set; }
    }
}
