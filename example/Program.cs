/*
 * Loads a codeplug, from the first argument or else codeplug.xml beside the program, and prints
 * what DtrCons derives from it: the generation of its version, its clone code, a name for the next
 * private contact and the public id chosen in the first public group. It then adds an entry to the
 * scroll list and fills in each private contact's home group choice, printing the results. It ends
 * by sorting a fixed list of names in the radio's order. Changes stay in the loaded document,
 * since nothing here saves it.
 */
using System;
using System.Collections;
using System.IO;
using BL.Dtr.Constants;
using Motorola.CommonTool.DL.Interface;
using Motorola.CommonTool.DL.Service;

namespace Example
{
    /// <summary>
    /// Opens a codeplug (the sample beside the program, or the path given) and prints what
    /// DtrCons computes from it.
    /// </summary>
    class Program
    {
        static void Main(string[] args)
        {
            // With no argument the sample in the program's own folder is used, so the program runs
            // as it is from the build output.
            string path = args.Length > 0 ? args[0] : Path.Combine(AppContext.BaseDirectory, "codeplug.xml");
            IDLDocument doc = new DLDocument(path);
            INoneRecSet root = doc.Root;

            Console.WriteLine("Generation: {0}", DtrCons.GetGeneration(doc.RadioInfor.Version));
            Console.WriteLine("Clone code: {0}", DtrCons.GetCloneCode(doc));

            // The count is a range field whose long value is cast to int; the next contact is
            // numbered one past it.
            int nPrivates = (int)(root.GetField(DtrCons.CPPRIVATENUM) as IRangeField).Value;
            Console.WriteLine("New private contact name: {0}",
                DtrCons.DtrGenerateContactName(CONTACT_TYPE.CONTACT_PRIVATE_TYPE, nPrivates + 1, doc));

            IRecSet publics = root.GetSet(DtrCons.CPPUBLICGRPSET) as IRecSet;
            Console.WriteLine("Public id of the public group: {0}", DtrCons.GetPublicId(publics[0, DtrCons.CPPID] as IListField));

            // A new private contact goes in after the existing ones.
            Console.WriteLine("Scroll list before adding a contact: {0} ({1})",
                root.GetField(DtrCons.CPLSTSCROLL).StrValue, root.GetField(DtrCons.CPLSTSCROLLMEMTYPE).StrValue);
            // Index nPrivates is the slot after the existing contacts, which are numbered 0 to
            // nPrivates - 1.
            DtrCons.UpdateScrollList(nPrivates, true, doc, (int)CONTACT_TYPE.CONTACT_PRIVATE_TYPE);
            Console.WriteLine("Scroll list after adding a contact:  {0} ({1})",
                root.GetField(DtrCons.CPLSTSCROLL).StrValue, root.GetField(DtrCons.CPLSTSCROLLMEMTYPE).StrValue);

            DtrCons.UpadtePirvateHomeGrp(doc);
            IRecSet privates = root.GetSet(DtrCons.CPPRIVATESET) as IRecSet;
            for (int i = 0; i < nPrivates; i++)
            {
                Console.WriteLine("Home group choice of {0}: {1}",
                    privates[i, DtrCons.CPNAME].StrValue, (privates[i, DtrCons.CPHOMEGROUP] as IListField).AbsIndex);
            }

            ArrayList names = new ArrayList(new string[] { "bob", "Zoe", "10-4", "Alan", "al" });
            // The tests expect this comparer to give al, Alan, bob, Zoe, 10-4.
            names.Sort(new DtrCompairByAscend());
            Console.WriteLine("Sorted names: {0}", string.Join(", ", names.ToArray()));
        }
    }
}
