using System;
using System.IO;

namespace com.solvetec.crm.HTTP
{
    /**
    * 表示一个正在上传的文件.
    */
    public class HttpUploadingFile
    {
        private string fileName;
        private string fieldName;
        private byte[] data;

        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }

        public string FieldName
        {
            get { return fieldName; }
            set { fieldName = value; }
        }

        public byte[] Data
        {
            get { return data; }
            set { data = value; }
        }

        /**
        * 构建一个 UploadingFile
        * @param fileName 待上传的文件的本地完整路径
        * @param fieldName 表单域名称
        */
        public HttpUploadingFile(String fileName, String fieldName)
        {
            this.fileName = fileName;
            this.fieldName = fieldName;
            // Reads the whole file into memory here. FileMode.Open throws if the path does not
            // exist, and the file must fit in one byte array.
            using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                byte[] bytes = new byte[fs.Length];
                fs.Read(bytes, 0, bytes.Length);
                this.data = bytes;
            }
        }

        /**
        * 构建一个 UploadingFile.
        * @param data 待上传的文件数据. byte[] 数组形式.
        * @param fileName 待上传文件名,可以完整路径. 将从这里取得文件类型.
        * @param fieldName 表单域名称
        */
        public HttpUploadingFile(byte[] data, String fileName, String fieldName)
        {
            // The array is kept as given, not copied, so later changes to it show through Data.
            this.data = data;
            this.fileName = fileName;
            this.fieldName = fieldName;
        }

    }
}
