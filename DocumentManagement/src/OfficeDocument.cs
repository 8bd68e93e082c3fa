/*
 * Holds one stored document record and the static operations on the files table. A record has a
 * name, description, number, cabinet/drawer/folder location and the ';'-separated list of page
 * image names. Most lookups first load every row through GetDocuments and then filter the array in
 * memory, while inserts, updates and deletes send SQL through DataAccess.executeQuery. The string
 * helpers pull a number or a name out of display labels such as "D12:Report" or "Report (15)".
 * Removal by folder, drawer or cabinet deletes each page's .jpg before deleting the rows, since
 * the page names come from those rows.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace DocumentManagement
{
    public class OfficeDocument
    {

        //file
        public string Name;              //name of the file    
        public string Description;       //description of the file
        /// <summary>
        /// Value of file_number. 0 marks a blank document, such as the one SearchByNumber returns
        /// when no row matches.
        /// </summary>
        public int Number;
        public int CabinetNumber;
        public int DrawerNumber;
        public int FolderNumber;
        public string FilePath;          //page image files, separated by ';'

        public OfficeDocument(string name, string description, int number, int folderNumber, int drawerNumber, int cabinetNumber, string filePath)
        {
            Name = name;//name of the file    
            Description = description;
            Number = number;
            FolderNumber = folderNumber;
            DrawerNumber = drawerNumber;
            CabinetNumber = cabinetNumber;
            FilePath = filePath;
        }

        /// <summary>
        /// Blank record with empty strings instead of nulls, so the Trim and Split calls in this
        /// class can run on its fields.
        /// </summary>
        public OfficeDocument()
        {
            Name = "";//name of the file    
            Description ="";
            Number = 0;
            FolderNumber = 0;
            DrawerNumber = 0;
            CabinetNumber = 0;
            FilePath = "";
        }

        /// <summary>
        /// Compares case-insensitively after trimming both sides. Every call reloads all rows from
        /// the database.
        /// </summary>
        public static bool exists(string name)
        {
            OfficeDocument[] files = GetDocuments();
            if (files == null)
                return false;
            if (files.Length == 0)
                return false;
            for (int i = 0; i < files.Length; i++)
            {
                if (name.ToLower().Trim() == files[i].Name.ToLower().Trim())
                    return true;
            }

            return false;
        }

        public static bool exists(int number)
        {
            OfficeDocument[] files = GetDocuments();
            if (files == null)
                return false;
            if (files.Length == 0)
                return false;
            for (int i = 0; i < files.Length; i++)
            {
                if (number == files[i].Number)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Uses the same name rule as exists(string), but a match counts only inside the given
        /// folder, so one name may repeat across folders.
        /// </summary>
        public static bool existsInFolderNumber(string name,int folder)
        {
            OfficeDocument[] files = GetDocuments();
            if (files == null)
                return false;
            if (files.Length == 0)
                return false;
            for (int i = 0; i < files.Length; i++)
            {
                if (name.ToLower().Trim() ==files[i].Name.ToLower().Trim() && 
                    files[i].FolderNumber == folder)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Row cells are read by position, so indexes 0 to 6 must stay in the order of the SELECT
        /// column list. Numeric columns go through int.Parse, and a non-numeric value there throws.
        /// An empty result, including one after a failed query, gives an empty array, not null.
        /// </summary>
        public static OfficeDocument[] GetDocuments()
        {
            DataSet z;
            string selectAll = "Select file_name,file_description,file_number,folder_number,drawer_number,cabinet_number,file_path from files";

            z = DataAccess.executeQuery(selectAll);
            if(z==null)
                return new OfficeDocument[0];            
            if(z.Tables==null)
                return new OfficeDocument[0];            
            if(z.Tables.Count==0)
                return new OfficeDocument[0];

            if (z.Tables[0].Rows.Count==0)
                return new OfficeDocument[0];
            int num = z.Tables[0].Rows.Count;

            OfficeDocument[] d = new OfficeDocument[num];

            for(int i=0;i<d.Length;i++)
            {
                d[i] = new OfficeDocument();
                d[i].Name= z.Tables[0].Rows[i][0].ToString();
                d[i].Description= z.Tables[0].Rows[i][1].ToString();
                d[i].Number = int.Parse(z.Tables[0].Rows[i][2].ToString());
                d[i].FolderNumber = int.Parse(z.Tables[0].Rows[i][3].ToString());
                d[i].DrawerNumber = int.Parse(z.Tables[0].Rows[i][4].ToString());
                d[i].CabinetNumber = int.Parse(z.Tables[0].Rows[i][5].ToString());
                d[i].FilePath = z.Tables[0].Rows[i][6].ToString();
            }
            return d;
        }

        /// <summary>
        /// Reads the characters between the first character and the first ':'. For "D12:Report"
        /// that is "12", giving 12. Strings shorter than two characters or without ':' give 0, and
        /// a non-numeric middle shows a message and gives 0.
        /// </summary>
        public static int GetNumber(string s)
        {
            if (s == null)
                return 0;
            if(s.Length<2)
                return 0;
            int index = s.IndexOf(":");
            if(index==-1)
                return 0;
            string num = "";
            for(int i=1;i<index;i++)
            {
                num+= s[i];
            }
            try
            {
                return int.Parse(num);
            }
            catch (Exception) 
            {
                MessageBox.Show("Document number could not be found.");
                return 0;            
            }
        }

        /// <summary>
        /// Splits a label the same way as GetNumber but keeps different parts. "P7:Page" starts
        /// with "P" and gives "Page". "D12:Report" has its two number characters removed after the
        /// first letter and gives "D:Report".
        /// </summary>
        public static string GetName(string s)
        {
            if (s == null)
                return "";
            if (s.Length < 2)
                return "";
            int index = s.IndexOf(":");
            if (index == -1)
                return "";
            string num = "";
            for (int i = 1; i < index; i++)
            {
                num += s[i];
            }
            return s.StartsWith("P") ? s.Substring(index + 1) : s.Remove(1, num.Length);
        }

        /// <summary>
        /// True when file is an exact, case-sensitive entry in the ';'-separated FilePath of any
        /// document in doc. A name that matches only part of an entry does not count.
        /// </summary>
        public static bool IsFileNeeded(string file, OfficeDocument[] doc)
        {
            if (doc == null)
                return false;
            if(doc.Length == 0)
                return false;

            for (int i = 0; i < doc.Length;i++ )
            {
                if(Array.IndexOf(doc[i].FilePath.Split(';'), file)!=-1)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Takes the text between the last '(' and the last ')', so "Report (15)" gives 15. If ')'
        /// comes before '(' the text is empty, int.Parse fails, and 0 is returned after the
        /// message.
        /// </summary>
        public static int GetNumberFromEnd(string s)
        {
            if (s == null)
                return 0;
            if (s.Length < 2)
                return 0;

            int indexStart = s.LastIndexOf("(");
            if (indexStart == -1)
                return 0;

            int indexEnd = s.LastIndexOf(")");
            if (indexEnd == -1)
                return 0;


            string num = "";
            for (int i = indexStart+1; i < indexEnd; i++)
            {
                num += s[i];
            }
            try
            {
                return int.Parse(num);
            }
            catch (Exception)
            {
                MessageBox.Show("Document number could not be found.");
                return 0;
            }
        }

        public static void AddDocument(OfficeDocument d)
        {
            // file_number is left out of the column list, so d.Number is not written. The six
            // values below must follow the placeholder order, which lists cabinet, then drawer,
            // then folder.
            string insertQuery = "Insert into files(file_name,file_description,cabinet_number,drawer_number,folder_number,file_path) values(?, ?, ?, ?, ?, ?)";            
            
            DataAccess.executeQuery(insertQuery, d.Name, d.Description, d.CabinetNumber, d.DrawerNumber, d.FolderNumber, d.FilePath);
        }

        /// <summary>
        /// Only the stored name is trimmed and the match is case-sensitive, so name must already be
        /// trimmed. The first match is returned by reference. No match gives a blank document with
        /// Number 0.
        /// </summary>
        public static OfficeDocument SearchByName(string name, OfficeDocument[] documents)
        {
            OfficeDocument r = new OfficeDocument();
            if (documents.Length == 0)
                return r;
            for (int i = 0; i < documents.Length; i++)
            {
                if (documents[i].Name.Trim() == name)
                {
                    r = documents[i];
                    return r;
                }
            }
            return r;
        }

        public static OfficeDocument SearchByNumber(int number)
        {
            DataSet z;
            OfficeDocument d = new OfficeDocument();
            // number is an int, so concatenating it puts only digits into the SQL. Only the first
            // matching row is read.
            string selectAll = "Select file_name,file_description,file_number,folder_number,drawer_number,cabinet_number,file_path from files where file_number = "+number;

            z = DataAccess.executeQuery(selectAll);
            if (z == null)
                return d;

            if (z.Tables[0].Rows.Count == 0)
                return d;

            d.Name = z.Tables[0].Rows[0][0].ToString();
            d.Description = z.Tables[0].Rows[0][1].ToString();
            d.Number = int.Parse(z.Tables[0].Rows[0][2].ToString());
            d.FolderNumber = int.Parse(z.Tables[0].Rows[0][3].ToString());
            d.DrawerNumber = int.Parse(z.Tables[0].Rows[0][4].ToString());
            d.CabinetNumber = int.Parse(z.Tables[0].Rows[0][5].ToString());
            d.FilePath = z.Tables[0].Rows[0][6].ToString();
            return d;
        }

        /// <summary>
        /// Matches a case-insensitive substring in the name or the description, so "rep" matches a
        /// document named "Report". The first pass counts matches to size the array and the second
        /// fills it, so both conditions must stay identical. No matches give an empty array.
        /// </summary>
        public static OfficeDocument[] SearchByNameSubset(string name, OfficeDocument[] documents)
        {
            OfficeDocument[] r = new OfficeDocument[0];
            if (documents.Length==0)
                return r;
            int num = 0;
            for (int i=0;i<documents.Length;i++)
            {
                if (documents[i].Name.Trim().ToLower().IndexOf(name.ToLower())!=-1
                    || documents[i].Description.Trim().ToLower().IndexOf(name.ToLower()) != -1)
                {
                    num++;
                }
            }
            r = new OfficeDocument[num];
            num = 0;
            for (int i = 0; i < documents.Length; i++)
            {
                if (documents[i].Name.Trim().ToLower().IndexOf(name.ToLower()) != -1
                   || documents[i].Description.Trim().ToLower().IndexOf(name.ToLower()) != -1)
                {
                    r[num] = documents[i];
                    num++;
                }
            }
            return r;
        }

        /// <summary>
        /// Unlike SearchByNameSubset, this returns null, not an empty array, when documents is null
        /// or empty or nothing is in the folder, so callers test for null. It uses the same
        /// count-then-fill passes.
        /// </summary>
        public static OfficeDocument[] SearchByFolder(int folder,OfficeDocument[] documents)
        {
            OfficeDocument[] r = null;
            
            if (documents != null)
            {
                if (documents.Length == 0)
                    return r;
                int num = 0;
                for (int i = 0; i < documents.Length; i++)
                {
                    if (documents[i].FolderNumber == folder)
                    {
                        num++;
                    }
                }
                if (num == 0)
                    return r;
                r = new OfficeDocument[num];
                num = 0;
                for (int i = 0; i < documents.Length; i++)
                {
                    if (documents[i].FolderNumber == folder)
                    {
                        r[num] = documents[i];
                        num++;
                    }
                }
            }
            return r;
        }

        /// <summary>
        /// Same shape as SearchByFolder, keyed on DrawerNumber, with the same null result when
        /// nothing matches.
        /// </summary>
        public static OfficeDocument[] SearchByDrawer(int drawer, OfficeDocument[] documents)
        {
            OfficeDocument[] r = null;

            if (documents != null)
            {
                if (documents.Length == 0)
                    return r;
                int num = 0;
                for (int i = 0; i < documents.Length; i++)
                {
                    if (documents[i].DrawerNumber == drawer)
                    {
                        num++;
                    }
                }
                if (num == 0)
                    return r;
                r = new OfficeDocument[num];
                num = 0;
                for (int i = 0; i < documents.Length; i++)
                {
                    if (documents[i].DrawerNumber == drawer)
                    {
                        r[num] = documents[i];
                        num++;
                    }
                }
            }
            return r;
        }

        /// <summary>
        /// Same shape as SearchByFolder, keyed on CabinetNumber, with the same null result when
        /// nothing matches.
        /// </summary>
        public static OfficeDocument[] SearchByCabinet(int cabinet, OfficeDocument[] documents)
        {
            OfficeDocument[] r = null;

            if (documents != null)
            {
                if (documents.Length == 0)
                    return r;
                int num = 0;
                for (int i = 0; i < documents.Length; i++)
                {
                    if (documents[i].CabinetNumber == cabinet)
                    {
                        num++;
                    }
                }
                if (num == 0)
                    return r;
                r = new OfficeDocument[num];
                num = 0;
                for (int i = 0; i < documents.Length; i++)
                {
                    if (documents[i].CabinetNumber == cabinet)
                    {
                        r[num] = documents[i];
                        num++;
                    }
                }
            }
            return r;
        }


        /// <summary>
        /// Only the name and description change. The row is picked by d.Number, so d must carry the
        /// number loaded from the database.
        /// </summary>
        public static void Update(OfficeDocument d)
        {
            string up = "update files set file_name = ?, file_description = ? where file_number = ?";

             DataAccess.executeQuery(up, d.Name, d.Description, d.Number);
        }

        public static void SaveNextPage(string name,string file)
        {
            // Appends ';' plus file to file_path in every row with that file_name. This extends
            // the list that IsFileNeeded and the removal methods split on ';'. file is passed
            // first because its placeholder comes before the name placeholder.
            string up = "update files set file_path = file_path+';'+? where file_name = ?";

            DataAccess.executeQuery(up, file, name);
        }

        /// <summary>
        /// Deletes the row only; its page image files stay on disk.
        /// </summary>
        public static bool RemoveDocument(int num)
        {
            string del = "delete from files where file_number = "+num;
            try
            {
                DataAccess.executeQuery(del);
            }
            catch (Exception) 
            {
                return false;                            
            }
            return true;
        }

        /// <summary>
        /// Image names are read from the rows before the delete, because afterwards nothing records
        /// them. Each ';'-separated entry maps to images\&lt;entry&gt;.jpg under the application
        /// folder. File.Delete does not throw for a missing file in an existing folder, so fails
        /// counts only images that could not be removed. The rows are deleted even when some image
        /// deletions fail.
        /// </summary>
        public static bool RemoveDocumentsByFolder(int num)
        {
            OfficeDocument[] d = SearchByFolder(num, GetDocuments());
            if (d != null)
            {
                if (d.Length != 0)
                {
                    int l = d.Length;
                    int fails = 0;
                    for (int i = 0; i < l; i++)
                    {
                        string file = d[i].FilePath;
                        string[] f = file.Split(';');
                        for (int j = 0; j < f.Length; j++)
                        {
                            try
                            { System.IO.File.Delete(DataAccess.appPath + "\\images\\" + f[j] + ".jpg"); }
                            catch (Exception) { fails++; }
                        }
                     
                    }
                    if (fails != 0)
                        MessageBox.Show("Deletion of " + fails + " images from disk failed during the operation.");
                }
            }

            // Removes every row in the folder in one statement, whether or not the image loop ran.
            string del = "delete from files where folder_number = " + num;
            try
            {
                DataAccess.executeQuery(del);
            }
            catch (Exception)
            {

                return false;

            }
            return true;
        }

        /// <summary>
        /// Same steps as RemoveDocumentsByFolder, selecting by drawer_number for both the image
        /// lookup and the delete.
        /// </summary>
        public static bool RemoveDocumentsByDrawer(int num)
        {
            OfficeDocument[] d = SearchByDrawer(num, GetDocuments());
            if (d != null)
            {
                if (d.Length != 0)
                {
                    int l = d.Length;
                    int fails = 0;
                    for (int i = 0; i < l; i++)
                    {
                        string file = d[i].FilePath;
                        string[] f = file.Split(';');
                        for (int j = 0; j < f.Length; j++)
                        {
                            try
                            { System.IO.File.Delete(DataAccess.appPath + "\\images\\" + f[j] + ".jpg"); }
                            catch (Exception) { fails++; }
                        }
                      
                    }
                    if (fails!=0)
                        MessageBox.Show("Deletion of " + fails + " images from disk failed during the operation.");
                }
            }

            string del = "delete from files where drawer_number = " + num;
            try
            {
                DataAccess.executeQuery(del);
            }
            catch (Exception)
            {

                return false;

            }
            return true;
        }

        /// <summary>
        /// Same steps as RemoveDocumentsByFolder, selecting by cabinet_number for both the image
        /// lookup and the delete.
        /// </summary>
        public static bool RemoveDocumentsByCabinet(int num)
        {
            OfficeDocument[] d = SearchByCabinet(num, GetDocuments());
            if (d != null)
            {
                if (d.Length != 0)
                {
                    int l = d.Length;
                    int fails = 0;
                    for (int i = 0; i < l; i++)
                    {
                        string file = d[i].FilePath;
                        string[] f = file.Split(';');
                        for (int j = 0; j < f.Length; j++)
                        {
                            try
                            { System.IO.File.Delete(DataAccess.appPath + "\\images\\" + f[j] + ".jpg"); }
                            catch (Exception) { fails++; }
                        }
                       
                    }
                    if(fails!=0)
                        MessageBox.Show("Deletion of " + fails + " images from disk failed during the operation.");
                }
            }

            string del = "delete from files where cabinet_number = " + num;
            try
            {
                DataAccess.executeQuery(del);
            }
            catch (Exception)
            {

                return false;

            }
            return true;
        }
    }
}
