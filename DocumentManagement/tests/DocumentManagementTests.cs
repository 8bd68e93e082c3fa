/*
 * Checks the DocumentManagement data layer against a fresh copy of the built database for each
 * test: login and password change, raw queries, filing and listing, lookups by name, number, text
 * and place, renaming, extra pages, removals together with their page images, and the parsing of
 * list entries. The constructor points DataAccess's static Database and appPath at the copy before
 * any call is made, and Dispose deletes the whole folder afterwards. FileDocument files a document
 * and reads it back, because only the stored copy carries the number it was filed under.
 */
using System;
using System.IO;
using Xunit;

// DataAccess keeps the database's path in static fields: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DocumentManagement.Tests
{
    public class DocumentManagementTests : IDisposable
    {
        /// <summary>
        /// Temporary root for one test, holding the database copy and the images folder that the
        /// removal test checks.
        /// </summary>
        private readonly string folder;

        // Each test works on a fresh copy of the built database, in a folder of its own.
        public DocumentManagementTests()
        {
            // A GUID-named folder under the temp directory keeps every test's copy apart, so
            // File.Copy below never meets an existing file.
            folder = Path.Combine(Path.GetTempPath(), "DocumentManagement.Tests", Guid.NewGuid().ToString("N"));
            // The images folder exists from the start because Image builds every page path inside
            // it.
            Directory.CreateDirectory(Path.Combine(folder, "images"));
            // The database that the build places beside the test assembly; it stays untouched, and
            // only the copy is written to.
            string built = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DocumentManagement.mdb");
            // Database is set before the copy because the copy is written to that path.
            DataAccess.Database = Path.Combine(folder, "DocumentManagement.mdb");
            // appPath is the same folder, so the page files that Image writes sit under appPath's
            // images folder.
            DataAccess.appPath = folder;
            File.Copy(built, DataAccess.Database);
        }

        public void Dispose()
        {
            // A recursive delete removes the database copy and any page images in one step.
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// Passes 0 as the number, then looks the document up by name in a fresh list, so the
        /// caller gets the stored number; the description is always the name plus " description",
        /// which the lookup test compares against.
        /// </summary>
        private static OfficeDocument FileDocument(string name, int folder, int drawer, int cabinet, string pages)
        {
            OfficeDocument d = new OfficeDocument(name, name + " description", 0, folder, drawer, cabinet, pages);
            OfficeDocument.AddDocument(d);
            return OfficeDocument.SearchByName(name, OfficeDocument.GetDocuments());
        }

        [Fact]
        public void LogIn_takes_only_the_right_password_and_ChangePwd_replaces_it()
        {
            DataAccess.executeQuery("insert into users(user_id, user_pwd) values(?, ?)", "clerk", "secret");

            Assert.True(DataAccess.logIn("clerk", "secret"));
            // A wrong password and an unknown user both give false rather than throwing.
            Assert.False(DataAccess.logIn("clerk", "wrong"));
            Assert.False(DataAccess.logIn("nobody", "secret"));

            DataAccess.ChangePwd("clerk", "changed");
            // After the change the old password is refused.
            Assert.False(DataAccess.logIn("clerk", "secret"));
            Assert.True(DataAccess.logIn("clerk", "changed"));
        }

        [Fact]
        public void ExecuteQuery_runs_with_and_without_parameters()
        {
            DataAccess.executeQuery("insert into users(user_id, user_pwd) values(?, ?)", "a", "1");
            DataAccess.executeQuery("insert into users(user_id, user_pwd) values(?, ?)", "b", "2");

            // Expects exactly these two rows, so the built database must have an empty users
            // table.
            Assert.Equal(2, DataAccess.executeQuery("select user_id from users").Tables[0].Rows.Count);
            // The single '?' takes "2", which only user b has.
            var rows = DataAccess.executeQuery("select user_id from users where user_pwd = ?", "2").Tables[0].Rows;
            Assert.Single(rows);
            // Column 0 is user_id, the only column selected.
            Assert.Equal("b", rows[0][0]);
        }

        [Fact]
        public void AddDocument_files_it_and_GetDocuments_lists_it()
        {
            // Also expects the built database to hold no documents.
            Assert.Empty(OfficeDocument.GetDocuments());

            OfficeDocument.AddDocument(new OfficeDocument("Lease", "Office lease", 0, 3, 2, 1, "lease1"));
            OfficeDocument.AddDocument(new OfficeDocument("Invoice", "March", 0, 4, 5, 6, "invoice1"));

            OfficeDocument[] all = OfficeDocument.GetDocuments();
            Assert.Equal(2, all.Length);
            // Takes all[0] as Lease, so the test relies on GetDocuments listing documents in the
            // order they were filed.
            OfficeDocument lease = all[0];
            // Comparing two arrays checks six fields in one assert; the constructor's fourth to
            // sixth arguments 3, 2 and 1 come back as folder, drawer and cabinet.
            Assert.Equal(new object[] { "Lease", "Office lease", 3, 2, 1, "lease1" },
                         new object[] { lease.Name, lease.Description, lease.FolderNumber, lease.DrawerNumber, lease.CabinetNumber, lease.FilePath });
            // Both were filed with number 0, yet they come back with different numbers.
            Assert.NotEqual(all[0].Number, all[1].Number);
        }

        [Fact]
        public void Exists_by_name_by_number_and_by_name_in_a_folder()
        {
            Assert.False(OfficeDocument.exists("Lease"));
            OfficeDocument lease = FileDocument("Lease", 3, 2, 1, "lease1");

            // The name match ignores the surrounding spaces and the case.
            Assert.True(OfficeDocument.exists(" lease "));
            Assert.False(OfficeDocument.exists("Invoice"));
            Assert.True(OfficeDocument.exists(lease.Number));
            // With only one document filed, the next number up is not a document.
            Assert.False(OfficeDocument.exists(lease.Number + 1));
            // The same case-insensitive name match, limited to one folder; in folder 4 the name is
            // not found.
            Assert.True(OfficeDocument.existsInFolderNumber("LEASE", 3));
            Assert.False(OfficeDocument.existsInFolderNumber("Lease", 4));
        }

        [Fact]
        public void SearchByName_and_SearchByNumber_find_the_document_or_an_empty_one()
        {
            OfficeDocument lease = FileDocument("Lease", 3, 2, 1, "lease1");
            FileDocument("Invoice", 3, 2, 1, "invoice1");

            Assert.Equal("Lease", OfficeDocument.SearchByName("Lease", OfficeDocument.GetDocuments()).Name);
            // A missing name gives an empty document with Number 0, not null.
            Assert.Equal(0, OfficeDocument.SearchByName("Missing", OfficeDocument.GetDocuments()).Number);
            OfficeDocument found = OfficeDocument.SearchByNumber(lease.Number);
            Assert.Equal(new object[] { "Lease", "Lease description", 3, 2, 1, "lease1" },
                         new object[] { found.Name, found.Description, found.FolderNumber, found.DrawerNumber, found.CabinetNumber, found.FilePath });
            // A number that was never filed also gives an empty document with Number 0.
            Assert.Equal(0, OfficeDocument.SearchByNumber(lease.Number + 5).Number);
        }

        [Fact]
        public void SearchByNameSubset_finds_the_text_in_name_or_description()
        {
            // Documents may be filed with an empty page list.
            OfficeDocument.AddDocument(new OfficeDocument("Lease", "Office contract", 0, 3, 2, 1, ""));
            OfficeDocument.AddDocument(new OfficeDocument("Invoice", "March", 0, 3, 2, 1, ""));
            OfficeDocument[] all = OfficeDocument.GetDocuments();

            // "lea" matches the name Lease, while neither Invoice nor March contains it.
            Assert.Equal(new[] { "Lease" }, Array.ConvertAll(OfficeDocument.SearchByNameSubset("lea", all), d => d.Name));
            // The match ignores case and also looks at the description: "MARCH" finds Invoice
            // through "March".
            Assert.Equal(new[] { "Invoice" }, Array.ConvertAll(OfficeDocument.SearchByNameSubset("MARCH", all), d => d.Name));
            Assert.Empty(OfficeDocument.SearchByNameSubset("budget", all));
            // An empty input array gives an empty result, not null.
            Assert.Empty(OfficeDocument.SearchByNameSubset("lea", new OfficeDocument[0]));
        }

        [Fact]
        public void Search_by_folder_drawer_and_cabinet_pick_their_documents_or_none()
        {
            // A and B share drawer 10 and cabinet 100; C alone is in drawer 20 and cabinet 200.
            FileDocument("A", 1, 10, 100, "");
            FileDocument("B", 2, 10, 100, "");
            FileDocument("C", 3, 20, 200, "");
            OfficeDocument[] all = OfficeDocument.GetDocuments();

            Assert.Equal(new[] { "B" }, Array.ConvertAll(OfficeDocument.SearchByFolder(2, all), d => d.Name));
            // Matches keep the list's order: A comes before B.
            Assert.Equal(new[] { "A", "B" }, Array.ConvertAll(OfficeDocument.SearchByDrawer(10, all), d => d.Name));
            Assert.Equal(new[] { "C" }, Array.ConvertAll(OfficeDocument.SearchByCabinet(200, all), d => d.Name));
            // Unlike the text search, these three return null when nothing matches.
            Assert.Null(OfficeDocument.SearchByFolder(9, all));
            Assert.Null(OfficeDocument.SearchByDrawer(9, all));
            Assert.Null(OfficeDocument.SearchByCabinet(9, all));
        }

        [Fact]
        public void Update_changes_name_and_description()
        {
            OfficeDocument lease = FileDocument("Lease", 3, 2, 1, "lease1");
            // Only the in-memory object changes here, and Update writes it; the re-read by number
            // proves the change was stored.
            lease.Name = "Lease 2026";
            lease.Description = "Renewed";

            OfficeDocument.Update(lease);

            OfficeDocument found = OfficeDocument.SearchByNumber(lease.Number);
            Assert.Equal("Lease 2026", found.Name);
            Assert.Equal("Renewed", found.Description);
        }

        [Fact]
        public void SaveNextPage_appends_the_page_to_the_named_document()
        {
            OfficeDocument lease = FileDocument("Lease", 3, 2, 1, "lease1");
            OfficeDocument invoice = FileDocument("Invoice", 3, 2, 1, "invoice1");

            // The new page is joined to the existing list with ';', and the Invoice check shows
            // that only the named document changes.
            OfficeDocument.SaveNextPage("Lease", "lease2");

            Assert.Equal("lease1;lease2", OfficeDocument.SearchByNumber(lease.Number).FilePath);
            Assert.Equal("invoice1", OfficeDocument.SearchByNumber(invoice.Number).FilePath);
        }

        [Fact]
        public void RemoveDocument_removes_only_that_document()
        {
            OfficeDocument lease = FileDocument("Lease", 3, 2, 1, "lease1");
            FileDocument("Invoice", 3, 2, 1, "invoice1");

            // Returns true once the document is removed.
            Assert.True(OfficeDocument.RemoveDocument(lease.Number));

            Assert.Equal(new[] { "Invoice" }, Array.ConvertAll(OfficeDocument.GetDocuments(), d => d.Name));
        }

        [Fact]
        public void Removing_a_folder_a_drawer_or_a_cabinet_removes_its_documents_and_their_images()
        {
            // A has two pages, and each page name maps to images/<page>.jpg through Image.
            FileDocument("A", 1, 10, 100, "a1;a2");
            FileDocument("B", 2, 10, 100, "b1");
            FileDocument("C", 3, 20, 100, "c1");
            FileDocument("D", 4, 30, 200, "d1");
            // The files only have to exist; their content does not matter.
            foreach (string page in new[] { "a1", "a2", "b1", "c1", "d1" })
                File.WriteAllText(Image(page), "jpg");

            // Folder 1 holds only A, so both of A's images go and B's remains.
            Assert.True(OfficeDocument.RemoveDocumentsByFolder(1));
            Assert.Equal(new[] { "B", "C", "D" }, Array.ConvertAll(OfficeDocument.GetDocuments(), d => d.Name));
            Assert.False(File.Exists(Image("a1")) || File.Exists(Image("a2")));
            Assert.True(File.Exists(Image("b1")));

            // With A already gone, drawer 10 now holds only B.
            Assert.True(OfficeDocument.RemoveDocumentsByDrawer(10));
            Assert.Equal(new[] { "C", "D" }, Array.ConvertAll(OfficeDocument.GetDocuments(), d => d.Name));
            Assert.False(File.Exists(Image("b1")));

            // Cabinet 100 now holds only C; D, in cabinet 200, keeps its row and its image.
            Assert.True(OfficeDocument.RemoveDocumentsByCabinet(100));
            Assert.Equal(new[] { "D" }, Array.ConvertAll(OfficeDocument.GetDocuments(), d => d.Name));
            Assert.False(File.Exists(Image("c1")));
            Assert.True(File.Exists(Image("d1")));
        }

        /// <summary>
        /// The path where the test expects a page image: the images folder under the test folder,
        /// which is also DataAccess.appPath.
        /// </summary>
        private string Image(string page)
        {
            return Path.Combine(folder, "images", page + ".jpg");
        }

        [Fact]
        public void List_entries_give_their_number_and_name()
        {
            // The number is read between the leading letter and the colon: "P12:Lease" gives 12,
            // and an entry without a colon gives 0.
            Assert.Equal(12, OfficeDocument.GetNumber("P12:Lease"));
            Assert.Equal(0, OfficeDocument.GetNumber("Lease"));
            // The name is everything after the first colon, so "AP: Lease 12" keeps its own colon
            // and its trailing 12.
            Assert.Equal("Lease", OfficeDocument.GetName("P12:Lease"));
            Assert.Equal("", OfficeDocument.GetName("Lease"));
            Assert.Equal("AP: Lease 12", OfficeDocument.GetName("P12:AP: Lease 12"));
            // The number comes from the last pair of parentheses, so "Lease (2) (7)" gives 7, and
            // a bare "7" with no parentheses gives 0.
            Assert.Equal(7, OfficeDocument.GetNumberFromEnd("Lease (7)"));
            Assert.Equal(0, OfficeDocument.GetNumberFromEnd("Lease 7"));
            Assert.Equal(7, OfficeDocument.GetNumberFromEnd("Lease (2) (7)"));

            OfficeDocument[] docs = { new OfficeDocument("Lease", "", 1, 3, 2, 1, "lease1;lease2") };
            // A page counts as needed when it appears in a document's ';'-separated page list, and
            // never when the array is empty.
            Assert.True(OfficeDocument.IsFileNeeded("lease2", docs));
            Assert.False(OfficeDocument.IsFileNeeded("invoice1", docs));
            Assert.False(OfficeDocument.IsFileNeeded("lease2", new OfficeDocument[0]));
        }
    }
}
