/*
 * Walks a directory tree depth first and records every file it finds as a pair of directory name
 * and file name. DirectoryModel holds the starting path. Its parameterless GetFiles reads that
 * folder and passes each subfolder to the recursive overload. Both add to one static list that is
 * shared by all instances and calls.
 */
using Spire.Barcode;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace 万图找码
{
    class GetSubDirFiles
    {
        public class FileModel
        {
            public string DirectoryName { get; set; }
            public string FileName { get; set; }
        }

        public class DirectoryModel
        {
            public string DirectoryPath { get; set; }
            public DirectoryModel() { }

            public DirectoryModel(string path)
            {
                this.DirectoryPath = path;
            }

            /// <summary>
            /// The list is static and is not reset here, so entries build up across every walk and
            /// every instance; walking the same folder twice adds each file again.
            /// </summary>
            public static List<FileModel> fileList = new List<FileModel>();

            /// <summary>
            /// 获取当前路径下的所有文件 - 文件夹默认为当前路径
            /// </summary>
            public List<FileModel> GetFiles()
            {

                // A null DirectoryPath throws here and a missing folder throws at GetFiles; a
                // failure partway through the walk leaves the entries already added in the shared
                // list.
                DirectoryInfo root = new DirectoryInfo(this.DirectoryPath);
                FileInfo[] files = root.GetFiles();
                foreach (FileInfo file in files)
                {
                    FileModel model = new FileModel();
                    model.DirectoryName = file.DirectoryName;
                    model.FileName = file.Name;
                    fileList.Add(model);
                }

                // A folder's files are added before its subfolders are visited: for root holding
                // a.jpg and sub\b.jpg, the list gets (root, a.jpg) and then (root\sub, b.jpg).
                DirectoryInfo[] directorys = root.GetDirectories();
                foreach (DirectoryInfo dir in directorys)
                {//遍历文件夹下的所有文件夹
                    // The result is ignored because the recursive call adds directly into the same
                    // static list.
                    GetFiles(dir.FullName);
                }
                return fileList;
            }

            /// <summary>
            /// 获取输入文件夹下的所有文件【有递归】
            /// </summary>
            public List<FileModel> GetFiles(string path)
            {
                DirectoryInfo root = new DirectoryInfo(path);
                FileInfo[] files = root.GetFiles();
                foreach (FileInfo file in files)
                {

                    FileModel model = new FileModel();
                    model.DirectoryName = file.DirectoryName;
                    model.FileName = file.Name;
                    fileList.Add(model);
                }

                DirectoryInfo[] directorys = root.GetDirectories();
                foreach (DirectoryInfo dir in directorys)
                {//遍历文件夹下的所有文件夹
                    // Each subfolder recurses once more, so the recursion goes as deep as the
                    // folder tree.
                    GetFiles(dir.FullName);
                }
                return fileList;
            }

        }
    }
}
