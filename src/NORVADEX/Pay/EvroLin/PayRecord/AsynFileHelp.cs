using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace NORVADEX.Pay.EvroLin.PayRecord
{
    public class AsynFileHelp
    {
        #region fields
        private string fileName;
        #endregion

        #region Properties
        /// <summary>
        /// 文件名
        /// </summary>
        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }
        #endregion

        #region Constructors
        public AsynFileHelp(string filename)
        {
            this.fileName = filename;
        }
        #endregion

        #region Public Method
        /// <summary>
        /// 不存在则创建文件
        /// </summary>
        /// <param name="fileName"></param>
        public void Create(string fileName)
        {
            // Does nothing when the file exists. This uses the parameter and not the FileName
            // property.
            if (!File.Exists(fileName))
            {
                using (FileStream fs = File.Create(fileName))
                {
                    fs.Close();
                }
            }
        }
        #endregion

        #region private Method
        /// <summary>
        /// Static, so it is shared by every instance in the process; other processes never see it.
        /// Entries are added and never removed; a write holds the lock on it from claim to write.
        /// </summary>
        private static Dictionary<long, long> lockDic = new Dictionary<long, long>();
        /// <summary>
        /// 写文件内容
        /// </summary>
        private void Write(string content, string newLine)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                throw new Exception("文件名不能为空！");
            }
            // Opens with FileShare.ReadWrite so other writers can hold the file too. Writers of this
            // process take turns on lockDic, since a region lock need not keep apart two streams of
            // one process; the region lock below keeps appends of other processes from overlapping.
            lock (lockDic)
            using (FileStream fs = new FileStream(fileName, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite, 8, FileOptions.Asynchronous))
            {
                // Bytes use Encoding.Default, the machine's ANSI code page, so the lock length is
                // the encoded byte count and not the character count.
                byte[] contentByte = Encoding.Default.GetBytes(content+ newLine);
                bool isLocked = true;
                long lockLength = contentByte.Length;//每次锁的长度[不固定]
                long lockPosition = 0;//每次锁的起始位置[不固定]
                // Loops until it locks a region that starts at or past the end of the file, then
                // writes there, so an append never overwrites bytes already in the file.
                while (isLocked) //循环锁
                {
                    try
                    {
                        // A region at or past fs.Length is claimed; a start inside the file is
                        // moved to the current end and tried again on the next pass.
                        if (lockPosition >= fs.Length)
                        {
                            fs.Lock(lockPosition, lockLength);
                            // Records the locked length under its start offset so a writer that
                            // fails to lock can step over this region.
                            lockDic[lockPosition] = lockLength;
                            isLocked = false;
                        }
                        else
                        {
                            lockPosition = fs.Length;//锁外面
                        }
                    }
                    catch (Exception)
                    {
                        //应该锁的长度
                        while (lockDic.ContainsKey(lockPosition))
                        {
                            lockPosition = lockPosition + lockDic[lockPosition];
                        }
                    }
                }
                // Seeks to the locked offset, because with OpenOrCreate the stream starts at
                // position 0.
                fs.Seek(lockPosition, SeekOrigin.Begin);
                fs.Write(contentByte, 0, contentByte.Length);
                fs.Close();
            }
        }
        #endregion

        #region Public Method
        /// <summary>
        /// 写一行文件内容
        /// </summary>
        /// <param name="content">文件内容</param>
        public void WriteLine(string content)
        {
            Write(content, Environment.NewLine);
        }
        /// <summary>
        /// 写文件内容
        /// </summary>
        /// <param name="content">文件内容</param>
        public void Write(string content)
        {
            Write(content, "");
        }

        #endregion
    }
}
