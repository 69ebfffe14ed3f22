/*
 * Writes one publishing company and two textbooks through their ColTbl collections, then reloads
 * each by a SQL condition and prints the rows in oLastTmpList with their NUMBER.
 */
using System;
using ServerUI.Database.data;

namespace Example
{
    // Saves a publisher and two textbooks, then prints what DB_SELECT loads back.
    class Program
    {
        static void Main()
        {
            ColTblpublishing_company companies = new ColTblpublishing_company();
            // The fixed ids mean a second run saves over the same rows instead of adding new ones,
            // as the rule tests expect of an existing key.
            companies.DB_UPDATEnINSERT(new Tblpublishing_company { company_id = "example", company_name = "Example Press", email = "press@example.com", status = 1 });
            companies.DB_SELECT("company_id = 'example'");
            foreach (Tblpublishing_company company in companies.oLastTmpList)
                Console.WriteLine("{0}. {1} {2} {3}", company.NUMBER, company.company_id, company.company_name, company.email);

            ColTbltextbook textbooks = new ColTbltextbook();
            textbooks.DB_UPDATEnINSERT(new Tbltextbook { textbook_id = "example-1", title = "English 1", company_name = "Example Press", grade = "1", word_number = 300, publishing_date = new DateTime(2026, 3, 2) });
            textbooks.DB_UPDATEnINSERT(new Tbltextbook { textbook_id = "example-2", title = "English 2", company_name = "Example Press", grade = "2", word_number = 420, publishing_date = new DateTime(2026, 3, 2) });
            // Both textbooks match this condition through the publisher name they were saved with,
            // and the loop prints each with its NUMBER.
            textbooks.DB_SELECT("company_name = 'Example Press'");
            foreach (Tbltextbook textbook in textbooks.oLastTmpList)
                Console.WriteLine("{0}. {1} {2} grade {3}, {4} words, {5:yyyy-MM-dd}", textbook.NUMBER, textbook.textbook_id, textbook.title, textbook.grade, textbook.word_number, textbook.publishing_date);
        }
    }
}
