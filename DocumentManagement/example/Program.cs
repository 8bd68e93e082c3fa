// Example: files documents through the DocumentManagement data layer, in the database beside the program.
using System;

namespace DocumentManagement.Example
{
    /// <summary>
    /// Files two documents in one folder, finds them four ways, then renames one and removes the
    /// other. Each run starts by clearing what an earlier run left.
    /// </summary>
    class Program
    {
        static void Main()
        {
            // Begin as the shipped database does: no clerk and no document in cabinet 1 from an earlier run.
            DataAccess.executeQuery("delete from users where user_id = ?", "clerk");
            DataAccess.executeQuery("delete from files where cabinet_number = ?", 1);

            DataAccess.executeQuery("insert into users(user_id, user_pwd) values(?, ?)", "clerk", "secret");
            Console.WriteLine("log in with 'secret': " + DataAccess.logIn("clerk", "secret"));
            // After this, logging in with 'secret' prints False and logging in with 'changed'
            // prints True.
            DataAccess.ChangePwd("clerk", "changed");
            Console.WriteLine("log in with 'secret' after the change: " + DataAccess.logIn("clerk", "secret"));
            Console.WriteLine("log in with 'changed': " + DataAccess.logIn("clerk", "changed"));

            // Both in cabinet 1, drawer 2, folder 3; each has one page image.
            OfficeDocument.AddDocument(new OfficeDocument("Lease", "Office lease contract", 0, 3, 2, 1, "lease1"));
            OfficeDocument.AddDocument(new OfficeDocument("Invoice", "Invoice for March", 0, 3, 2, 1, "invoice1"));
            // Matches by name, so the Lease pages become "lease1;lease2".
            OfficeDocument.SaveNextPage("Lease", "lease2");

            // Both documents were built with number 0. The database assigns the numbers, so the
            // list is read back to learn them.
            OfficeDocument[] all = OfficeDocument.GetDocuments();
            OfficeDocument lease = OfficeDocument.SearchByName("Lease", all);
            Print("by name 'Lease'", new[] { lease });
            Print("by number " + lease.Number, new[] { OfficeDocument.SearchByNumber(lease.Number) });
            // Case is ignored, and the description is searched too, so this finds "Invoice for
            // March".
            Print("by text 'march'", OfficeDocument.SearchByNameSubset("march", all));
            Print("in folder 3", OfficeDocument.SearchByFolder(3, all));

            lease.Name = "Lease 2026";
            OfficeDocument.Update(lease);
            // "all" was read before the rename, but Invoice's number has not changed, so it still
            // identifies the row.
            OfficeDocument.RemoveDocument(OfficeDocument.SearchByName("Invoice", all).Number);
            // Read again so the new name shows. Only "Lease 2026" is left in folder 3.
            Print("in folder 3 after renaming one and removing the other", OfficeDocument.SearchByFolder(3, OfficeDocument.GetDocuments()));
        }

        static void Print(string title, OfficeDocument[] documents)
        {
            Console.WriteLine(title + ":");
            // SearchByFolder returns null when nothing matches, so null is printed as an empty
            // list.
            foreach (OfficeDocument d in documents ?? new OfficeDocument[0])
                Console.WriteLine("  " + d.Number + " " + d.Name + " (" + d.Description + "), cabinet " + d.CabinetNumber
                                  + ", drawer " + d.DrawerNumber + ", folder " + d.FolderNumber + ", pages " + d.FilePath);
        }
    }
}
