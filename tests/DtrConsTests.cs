/*
 * Runs xUnit checks of DtrCons against codeplug.xml, the sample copied beside the test binary,
 * read through DLDocument. Each test loads its own document, so a test that changes one leaves the
 * others untouched. Open makes a variant by replacing a piece of the sample's text before loading
 * it. The first region checks what each DtrCons job returns for the sample; the second checks the
 * edge cases behind those jobs: unknown versions and models, taken names, long prefixes,
 * out-of-range selections and lists left alone.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using BL.Dtr.Constants;
using Motorola.CommonTool.DL.Interface;
using Motorola.CommonTool.DL.Service;
using Xunit;

namespace BL.Dtr.Constants.Tests
{
    public class DtrConsTests
    {
        private static readonly string Sample = Path.Combine(AppContext.BaseDirectory, "codeplug.xml");

        // The sample codeplug, with one piece of its text replaced.
        private static IDLDocument Open(string oldText, string newText)
        {
            string path = Path.GetTempFileName();
            // Replace changes every occurrence, and where oldText is absent the sample loads
            // unchanged, so only the test's expected value shows whether the edit took.
            File.WriteAllText(path, File.ReadAllText(Sample).Replace(oldText, newText));
            IDLDocument doc = new DLDocument(path);
            // The temporary file can be deleted at once because the document was read in full when
            // it was built.
            File.Delete(path);
            return doc;
        }

        private static string Field(IDLDocument doc, string path)
        {
            return doc.Root.GetField(path).StrValue;
        }

        #region jobs
        [Fact]
        public void SortsNamesInTheRadiosOrder()
        {
            ArrayList names = new ArrayList(new string[] { "bob", "Zoe", "10-4", "Alan", "al" });
            names.Sort(new DtrCompairByAscend());
            // Case is ignored between letters, a name that is a prefix of another comes first
            // ("al" before "Alan"), and the name starting with a digit goes after every letter
            // name.
            Assert.Equal(new object[] { "al", "Alan", "bob", "Zoe", "10-4" }, names.ToArray());
            Assert.True(DtrCons.CompairByAscend("Zoe", "10-4") < 0);
            Assert.True(DtrCons.CompairByDescend("Zoe", "10-4") > 0);
        }

        [Fact]
        public void ValidatesReleaseVersions()
        {
            Assert.True(DtrCons.ValidateVersion(DtrCons.DEF_FIRMVER_LATEST));
            Assert.False(DtrCons.ValidateVersion("R5E.09.00"));
            Assert.False(DtrCons.ValidateVersion("R5F.06.00"));
        }

        [Fact]
        public void TellsWhichVersionsHaveBankInfo()
        {
            Assert.True(DtrCons.IsBankInfoAvaiable("R5E.06.00"));
            Assert.False(DtrCons.IsBankInfoAvaiable("R5E.05.00"));
            Assert.False(DtrCons.IsBankInfoAvaiable("R5E.03.04"));
            // The D-prefixed version fails even though its number is past 06.00.
            Assert.False(DtrCons.IsBankInfoAvaiable("D5E.06.22"));
        }

        [Fact]
        public void GetsTheGeneration()
        {
            Assert.Equal(DTR_GENERATION.G1, DtrCons.GetGeneration(DtrCons.DEF_FIRMVER_G1));
            Assert.Equal(DTR_GENERATION.G2, DtrCons.GetGeneration(DtrCons.DEF_FIRMVER_G2));
            Assert.Equal(DTR_GENERATION.G3, DtrCons.GetGeneration(DtrCons.DEF_FIRMVER_G3));
        }

        [Fact]
        public void SwapsByteAndBitOrder()
        {
            byte[] data = { 1, 2, 3, 4, 5 };
            // Reverses the 4 bytes from index 1, so 2,3,4,5 become 5,4,3,2 and byte 0 is
            // untouched.
            DtrCons.SwapEndianInByte(data, 1, 4);
            Assert.Equal(new byte[] { 1, 5, 4, 3, 2 }, data);

            data = new byte[] { 0x01, 0x0F };
            // Reverses the first 8 bits: 0x01 (bit 0 set) becomes 0x80 (bit 7 set), and the second
            // byte stays 0x0F.
            DtrCons.SwapEdianInBit(data, 0, 8);
            Assert.Equal(new byte[] { 0x80, 0x0F }, data);
        }

        [Fact]
        public void ExtractsABitField()
        {
            Assert.Equal(11UL, DtrCons.ExtractInt(new byte[] { 0x0B }, 0, 4));
            // Both results match reading the bytes as one little-endian number with bit 0 the
            // lowest bit of byte 0: 0x0A50 shifted right by 4 and cut to 8 bits is 0xA5.
            Assert.Equal(0xA5UL, DtrCons.ExtractInt(new byte[] { 0x50, 0x0A }, 4, 8));
        }

        [Fact]
        public void WritesABitField()
        {
            byte[] data = { 0xFF, 0x00, 0xFF };
            DtrCons.InsertInt(ref data, 12, 8, 0xAB);
            Assert.Equal(0xABUL, DtrCons.ExtractInt(data, 12, 8));
            // With the same bit numbering the bytes read 0xFF00FF; clearing bits 12 to 19 leaves
            // 0xF000FF, and adding 0xAB << 12 gives 0xFAB0FF, stored low byte first as FF, B0, FA.
            Assert.Equal(new byte[] { 0xFF, 0xB0, 0xFA }, data);
        }

        [Fact]
        public void ListsMembersFromRightToLeft()
        {
            string[] all = { "a", "b", "c" };
            // Each mask character is read from the right, one per list item: for "101" the
            // rightmost 1 takes "a", the 0 skips "b" and the 1 takes "c".
            Assert.Equal(new string[] { "a", "c" }, DtrCons.GetPrivateGroupMembers("101", all).Keys);
            Assert.Equal(new string[] { "b", "c" }, DtrCons.GetMembers("110", all).Keys);
            // A mask shorter than the list gives an empty result rather than a partial one.
            Assert.Empty(DtrCons.GetMembers("11", all));
        }

        [Fact]
        public void NamesANewContactInTheDocumentsLanguage()
        {
            IDLDocument doc = new DLDocument(Sample);
            // The number is padded to two digits, and the prefix follows the contact type.
            Assert.Equal("Private 03", DtrCons.DtrGenerateContactName(CONTACT_TYPE.CONTACT_PRIVATE_TYPE, 3, doc));
            Assert.Equal("Group 02", DtrCons.DtrGenerateContactName(CONTACT_TYPE.CONTACT_PRIVATE_GROUP_TYPE, 2, doc));

            // Changing the language attribute to 7 switches the prefix to that language's string.
            doc = Open("language=\"0\"", "language=\"7\"");
            Assert.Equal("Privat 03", DtrCons.DtrGenerateContactName(CONTACT_TYPE.CONTACT_PRIVATE_TYPE, 3, doc));
        }

        [Fact]
        public void GetsThePublicIdOfTheSelection()
        {
            IRecSet publics = new DLDocument(Sample).Root.GetSet(DtrCons.CPPUBLICGRPSET) as IRecSet;
            // Index 12 is the third id of the second bank, which counts down from its start pid.
            Assert.Equal(17179869098L, DtrCons.GetPublicId(publics[0, DtrCons.CPPID] as IListField));
        }

        [Fact]
        public void KeepsTheScrollListsInStep()
        {
            IDLDocument doc = new DLDocument(Sample);
            // The flag string and the ^-separated member types grow and shrink together by one
            // entry.
            DtrCons.UpdateScrollList(2, true, doc, (int)CONTACT_TYPE.CONTACT_PRIVATE_TYPE);
            Assert.Equal("10011", Field(doc, DtrCons.CPLSTSCROLL));
            Assert.Equal("2^1^0^0^0", Field(doc, DtrCons.CPLSTSCROLLMEMTYPE));
            // Index 0 is the rightmost entry: dropping it turns "10011" into "1001", where
            // dropping the leftmost would have given "0011".
            DtrCons.UpdateScrollList(0, false, doc, (int)CONTACT_TYPE.CONTACT_PRIVATE_TYPE);
            Assert.Equal("1001", Field(doc, DtrCons.CPLSTSCROLL));
            Assert.Equal("2^1^0^0", Field(doc, DtrCons.CPLSTSCROLLMEMTYPE));

            // This one call is checked in the flag strings of both private records and in the
            // second record's member types.
            DtrCons.UpdatePrivateScrollList(3, true, doc, (int)CONTACT_TYPE.CONTACT_PUBLIC_GROUP_TYPE);
            IRecSet privates = doc.Root.GetSet(DtrCons.CPPRIVATESET) as IRecSet;
            Assert.Equal("00111", privates[0, DtrCons.CPINPRIVATESCROLLLIST].StrValue);
            Assert.Equal("10011", privates[1, DtrCons.CPINPRIVATESCROLLLIST].StrValue);
            Assert.Equal("2^2^1^0^0", privates[1, DtrCons.CPMEMBERSTYPE].StrValue);
        }

        [Fact]
        public void KeepsTheManagerModeListInStep()
        {
            IDLDocument doc = new DLDocument(Sample);
            DtrCons.UpdateAdvancedGrps(2, true, doc, (int)CONTACT_TYPE.CONTACT_PRIVATE_TYPE);
            Assert.Equal("01010", Field(doc, DtrCons.CPSETMNGRMODE));
            Assert.Equal("2^1^0^0^0", Field(doc, DtrCons.CPSETMNGRMODEMEMTYPE));
            // Index 4 of a five-entry list is the leftmost entry, so "01010" loses its leading 0
            // and "2^1^0^0^0" its leading 2, the same right-to-left order as the scroll list.
            DtrCons.UpdateAdvancedGrps(4, false, doc, (int)CONTACT_TYPE.CONTACT_PRIVATE_TYPE);
            Assert.Equal("1010", Field(doc, DtrCons.CPSETMNGRMODE));
            Assert.Equal("1^0^0^0", Field(doc, DtrCons.CPSETMNGRMODEMEMTYPE));
        }

        [Fact]
        public void SetsEachPrivateHomeGroupChoice()
        {
            IDLDocument doc = new DLDocument(Sample);
            // The two records end on different choices, 1 and 0, so the choice is set for each
            // record on its own.
            DtrCons.UpadtePirvateHomeGrp(doc);
            IRecSet privates = doc.Root.GetSet(DtrCons.CPPRIVATESET) as IRecSet;
            Assert.Equal(1, (privates[0, DtrCons.CPHOMEGROUP] as IListField).AbsIndex);
            Assert.Equal(0, (privates[1, DtrCons.CPHOMEGROUP] as IListField).AbsIndex);
        }

        [Fact]
        public void GetsTheCloneCodeOfTheModelAndVersion()
        {
            Assert.Equal(CLONE_VERSION_T.DEALER_RM, DtrCons.GetCloneCode(new DLDocument(Sample)));
            // Only the model differs between the two documents, and that alone changes the clone
            // code.
            Assert.Equal(CLONE_VERSION_T.FEMA_RM_710, DtrCons.GetCloneCode(Open("model=\"T100\"", "model=\"T200\"")));
        }

        [Fact]
        public void MapsLanguageIdsAndNameKeys()
        {
            // languageTable is looked up both by id and by name key, so it holds the mapping in
            // both directions.
            Assert.Equal("TPortuguese", DtrCons.languageTable[5]);
            Assert.Equal(9, DtrCons.languageTable["TDutch"]);
        }
        #endregion

        #region rules the jobs rest on
        [Fact]
        public void UnknownVersionOrModelThrows()
        {
            // Assert.Throws passes only for exactly System.Exception, so a more specific exception
            // type would fail these checks.
            Assert.Throws<Exception>(() => DtrCons.GetGeneration("R5E.09.00"));
            Assert.Throws<Exception>(() => DtrCons.GetCloneCode(Open("model=\"T100\"", "model=\"T999\"")));
            // An unknown version of a known model throws just as an unknown model does.
            Assert.Throws<Exception>(() => DtrCons.GetCloneCode(Open("version=\"R5E.06.00\"", "version=\"R5E.07.00\"")));
        }

        [Fact]
        public void NewNameAvoidsTakenNamesAndLongPrefixes()
        {
            IDLDocument doc = new DLDocument(Sample);
            // "Private 01" is taken, whatever its case.
            Assert.Equal("Private 01-01", DtrCons.DtrGenerateContactName(CONTACT_TYPE.CONTACT_PRIVATE_TYPE, 1, doc));
            doc = Open("<name>Team</name>", "<name>GROUP 01</name>");
            // The taken name here is in upper case, yet it still blocks "Group 01".
            Assert.Equal("Group 01-01", DtrCons.DtrGenerateContactName(CONTACT_TYPE.CONTACT_PRIVATE_GROUP_TYPE, 1, doc));

            // The Portuguese prefix passes MAX_NAME_LENGTH with the number, so the short form is used.
            doc = Open("language=\"0\"", "language=\"5\"");
            Assert.Equal("Part 03", DtrCons.DtrGenerateContactName(CONTACT_TYPE.CONTACT_PRIVATE_TYPE, 3, doc));

            // Public groups get no generated name; asking for one throws.
            Assert.Throws<Exception>(() => DtrCons.DtrGenerateContactName(CONTACT_TYPE.CONTACT_PUBLIC_GROUP_TYPE, 1, doc));
        }

        [Fact]
        public void PublicIdPastEveryBankIsInvalid()
        {
            // Every index="12" in the sample becomes 15, and the selection past all banks gives
            // the invalid id instead of throwing.
            IRecSet publics = Open("index=\"12\"", "index=\"15\"").Root.GetSet(DtrCons.CPPUBLICGRPSET) as IRecSet;
            Assert.Equal(DtrCons.INVALID_PUBLIC_GRP_ID, DtrCons.GetPublicId(publics[0, DtrCons.CPPID] as IListField));
        }

        [Fact]
        public void ListWithItsLimitFlagOffStaysUnchanged()
        {
            IDLDocument doc = new DLDocument(Sample);
            DtrCons.UpdateAdvancedGrps(2, true, doc, (int)CONTACT_TYPE.CONTACT_PRIVATE_TYPE);
            // These see-all-group strings keep four entries after the call that made the
            // manager-mode list five entries long.
            Assert.Equal("0100", Field(doc, DtrCons.CPSETSEEALLGRP));
            Assert.Equal("2^1^0^0", Field(doc, DtrCons.CPSETSEEALLGRPMEMTYPE));
        }

        [Fact]
        public void DevelopmentBuildIsAlwaysValid()
        {
            // A development version passes, although R5E.09.00 fails in the release check above.
            Assert.True(DtrCons.ValidateVersion("D5F.09.00"));
        }
        #endregion
    }
}
