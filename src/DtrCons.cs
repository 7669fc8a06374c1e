using System;
using System.Collections.Generic;
using System.Text;
using Motorola.CommonTool.DL.Interface;
using Motorola.CommonTool.DL.Service;
using Motorola.CommonTool.CPService;
using System.Resources;
using Motorola.CommonTool.ResourceManager;
using System.Collections;
using System.Reflection;

namespace BL.Dtr.Constants
{
    public static class DtrCons
    {
        #region const variables
        // Max contrasts value
        public const int MAX_CONTRAST_VAL = 6;

        // Max number of groups allowed in a scan list.
        public const int MAX_NUM_GROUPS_IN_ONE_SCANLIST = 10;

        // Max number of ringers of which sound strings contained in IPDR resource file.
        public const int MAX_RINGER_NUMBER = 12;

        // Max reference count   
        public const int MAXREFCOUNT = 5;

        // Max length of private access password. (VB Maximum Password Length = 4)
        public const int MAX_PWD_LENGTH = 5;

        // 4 public group bank is allowed How many public groups are there in one single bank. see radio feature.
        public const int MAX_PUBLIC_GRP_BANK = 4;

        // Max number of languages supported.
        public const int MAX_LANGUAGES = 6;

        // Max length of PID. 
        public const int MAX_PID_LENGTH = 12;

        // Max length of pid name. 
        public const int MAX_PID_NAME_LENGTH = 11;

        // Max length of model
        public const int MODEL_SIZE = 4;

        // Max length of contact name, home group name.
        public const int MAX_NAME_LENGTH = 20;

        // Max length of sms message.
        public const int MAX_TXT_MSG_LENGTH = 80;

        // Max number of individual group contacts
        public const int MAX_NUM_OF_CNTCTS = 150;

        // Max number of txt messages.
        public const int MAX_NUM_OF_MSGS = 25;

        // Max number of private group contacts
        public const int MAX_NUM_OF_GROUPS = 5;

        // Max size of the list of public groups.
        public const int MAX_PUBLIC_GRP_LIST_SIZE = 100;

        // Constant value of an invalid PID of a public contact.
        public const int INVALID_PUBLIC_GRP_ID = 0;

        // Constant value of an invalid size of the list of public groups.
        public const int INVALID_PUBLIC_GRP_LIST_SIZE = 0;

        #region default version information
        // GMRS radio settings.
        public const int DEF_FIRMWARE_RELEASE = 0x5E;
        public const int DEF_FIRMWARE_VER = 0x08;
        public const int DEF_FIRMWARE_REVISION = 0x00;

        // D710 customization
        public const int D710_FIRMWARE_VER = 0x03;
        public const int D710_FIRMWARE_REVISION = 0x04;

        // EMEA customization
        public const int EMEA_FIRMWARE_VER = 0x05;
        public const int EMEA_FIRMWARE_REVISION = 0x00;

        public const int DEF_CODEPLUG_STRUCTURE = 3;
        public const int DEF_CODEPLUG_VER = 0x10;
        public const int DEF_CODEPLUG_DEV = 0x05;

        // Constant values of g1 / g2 margin feature.
        public const int MARGIN_VALUE1 = 0x511;
        public const int MARGIN_VALUE2 = 0x512;
        #endregion

        /// <summary>
        /// Upper bound of the valid pid range, written in hex; MIN_VALID_PID below is decimal.
        /// </summary>
        public const long MAX_VALID_PID = 0x3FFFFFAEB;
        public const long MIN_VALID_PID = 10000001;

        // Max value of public group ID.
        public const long MAX_VALID_PUBLIC_GRP_ID = 0x3FFFFFFFF;

        // Product name
        public const string PRODUCT_DTR = "IPDTR";

        // It's an independent cp structure for this all the savings result cp structure 
        public const string USED_PID_PRESUFIX = "x ";
        /// <summary>
        /// Sentinel string used for empty radio information.
        /// </summary>
        public const string RADIOINFOEMPTY = "XXXXXXXXXXX";

        // The following keys are used for dictionary to save / 
        // retrieve data which needs concern.
        public const string KEY_CONTACTS = "CNT000";
        public const string KEY_SETTINGS = "SET000";
        public const string KEY_LIMIT = "LMT000";
        public const string KEY_MSG = "MSG000";
        public const string KEY_BANKINFO = "BNK000";
        public const string KEY_UNFLASH_DATA = "TMP000";

        /// <summary>
        /// Used as a key when adding resource file.
        /// </summary>
        public const string KEY_DTR_DATAMODEL = "KEY_DTR_DATA_MODEL";

        // if the firmware is a release, the phase number is 'R'
        public const char REL_FIRMWARE_PHASE = 'R';

        // if the firmware is a development release, the phase number is 'D'
        public const char DEV_FIRMWARE_PHASE = 'D';

        // '1' represents that a radio is a member of a private group and so on. 
        public const char MEMBER_INDICATOR = '1';

        // '0' represents that a radio is not a member of a private group and so on.
        public const char CANDIDATE_MEMBER_INDICATOR = '0';

        /// <summary>
        /// Separates entries in member-type and reference-count strings, e.g. "1^0^2".
        /// </summary>
        public const char REFCOUNT_DELIMITER = '^';

        public const char ROW_DELIMITER = ',';

        /// <summary>
        /// The keys of resource of DTR.
        /// </summary>
        public const string RESOURCE_CHANNEL_NUM = "TChannelNum";
        public const string RESOURCE_NONE = "TThisNoneForInternalUse";
        public const string RESOURCE_RINGER_NUM = "TRingerNum";
        public const string RESOURCE_SECONDS = "TSeconds";
        public const string RESOURCE_OFF = "TOff";
        public const string RESOURCE_GROUP_NAME = "TGroupName";
        public const string RESOURCE_PRIVATE_NAME = "TPrivateName";
        public const string RESOURCE_PUBLIC_NAME = "TPublicName";
        public const string RESOURCE_GROUP_NAME_S = "TGroupNameS";
        public const string RESOURCE_PRIVATE_NAME_S = "TPrivateNameS";
        public const string RESOURCE_PUBLIC_NAME_S = "TPublicNameS";
        public const string RESOUCE_FEMA = "TFEMA";

        // The constants of default firmware version.
        public const string DEF_FIRMVER_G3 = "R5E.06.00";
        public const string DEF_FIRMVER_G2 = "R5E.03.05";
        public const string DEF_FIRMVER_G1 = "R5E.05.00";

        // The latest version of IPDR
        public const string DEF_FIRMVER_LATEST = DEF_FIRMVER_G3;
        #endregion

        //resource service.
        internal static IResourceService resSer = ResourceServiceSingleton.LanguageResource();

        # region path of cp structure
        #region part1. contact
        // number of private contacts stored.
        public const string CPPRIVATENUM = "/root/contact/privateNum";
        /// <summary>
        /// Counts and record sets are separate fields; loops below trust the count, so it must not
        /// be larger than the set.
        /// </summary>
        public const string CPPRIVATEGRPNUM = "/root/contact/privateGrpNum";
        public const string CPPUBLICGRPNUM = "/root/contact/publicGrpNum";

        public const string CPPRIVATESET = "/root/contact/privates";
        public const string CPPRIVATEGRPSET = "/root/contact/privateGrps";
        public const string CPPUBLICGRPSET = "/root/contact/publicGrps";
        
        public const string CPADDPRIVATEEN = "/root/contact/addPrivateEn";
        public const string CPDELPRIVATEEN = "/root/contact/deletePrivateEn";
        public const string CPADDPRIVATEGRPEN = "/root/contact/addPrivateGrpEn";
        public const string CPDELPRIVATEGRPEN = "/root/contact/deletePrivateGrpEn";
        public const string CPADDPUBLICEN = "/root/contact/addPublicGrpEn";
        public const string CPDELPUBLICEN = "/root/contact/deletePublicGrpEn";

        public const string CPCONTACTNUM = "/root/contact/contactNum";

        // private / private group / public
        public const string CPNAME = "name";
        public const string CPPID = "pid";
        public const string CPSTRPID = "strPid";
        public const string CPSTRTYPE = "strType";
        public const string CPCHANNEL = "channel";
        public const string CPHOMEGROUP = "homeGroup";
        public const string CPALERTTONE = "alert_tone";
        
        // private / private group       
        public const string CPLEFTREFCOUNT = "leftRefCount";
        public const string CPIDINUSE = "id_in_use";
        public const string CPGROUPONLY = "show_grp_only";
        public const string CPMNGMODE = "mngr_mode";
        public const string CPSEEALLGROUP = "see_all_groups";
        public const string CPHOMEGRPVALUE = "homeGroupValue";
        public const string CPINSCANLIST = "in_scan_list";

        // private / private group
        public const string CPINSCROLLLIST = "in_scroll_list";
        public const string CPINPRIVATESCROLLLIST = "private_scroll_list";
        public const string CPINPRIVATESCROLLLISTEN = "private_scroll_list_en";

        // public
        public const string CPPIDVALUE = "pidValue";

        // private / private group / public / scan
        public const string CPMEMBERS = "members";
        public const string CPMEMBERSSTATUS = "memberStatus";
        public const string CPMEMBERSTYPE = "memberType";

        #endregion
        #region part2. limit.
        public const string CPMAXCONTACTNUM = "/root/limits/maxContact";
        public const string CPMAXPRIVATEGRPNUM = "/root/limits/maxPrivateGrps";
        public const string CPMAXPUBLICGRPNUM = "/root/limits/maxPublicGrps";
        public const string CPMAXCHANNELNUM = "/root/limits/max_num_of_channels";

        public const string CPLIMITADDPRIVATEEN = "/root/limits/add_prvt_contacts_en";
        public const string CPLIMITADDPRIVATEGRPEN = "/root/limits/add_prvt_grp_en";

        public const string CPVALIDPIDSTART = "/root/limits/validPidStart";
        public const string CPVALIDPIDEND = "/root/limits/validPidEnd";

        public const string CPPUBLICBANKINFO = "/root/limits/publicGrpLimit";
        public const string CPPUBLICBANKPID = "startPid";
        public const string CPPUBLICBANKNAME = "pidName";
        public const string CPPUBLICBANKSIZE = "listSize";

        public const string CPMAXPREDEFINEDMSG = "/root/limits/maxPredefinedMsgs";
        public const string CPSMSMSGTXEN = "/root/limits/sms_mesgs_tx_en";

        public const string CPLIMITSEEALLGRPEN = "/root/limits/see_all_groups_en";
        public const string CPLIMITMNGERMODEEN = "/root/limits/mngr_mode_en";

        public const string CPLIMITLANGNUM = "/root/limits/num_of_languages";
        public const string CPLIMITLANGS = "/root/limits/lang_id_array";
        public const string CPLIMITLANGID = "lang_id";

        public const string CPRADIOPID = "/root/limits/cnt_pid";
        public const string CPRADIOPNAME = "/root/limits/cnt_name";
        public const string CPRADIOPNAMEREAL = "/root/limits/cnt_name_real";
        public const string CPMAXVOLLEVEL = "/root/limits/max_vol_level";
        public const string CPVIBRACALLDIS = "/root/limits/vibracall_dis";

        public const string CPFIRMVERSION = "/root/limits/firmVersion";
        #endregion
        #region part3. text messages
        public const string CPTXTMSGNUM = "/root/messages/msgNum";
        public const string CPTXTMSGSET = "/root/messages/message";
        public const string CPTXTMSGADD = "/root/messages/addMsg";
        public const string CPTXTMSGDEL = "/root/messages/delMsg";
        public const string CPTXTMSGVALUE = "txt";
        #endregion
        #region part4. settings
        // scan enable
        public const string CPSETSCANEN = "/root/settings/scan_en";

        // time set.
        public const string CPSETCURRENTTIME = "/root/settings/current_time";
        public const string CPSETALARMTIME = "/root/settings/alarm_time";

        // time menu.
        public const string CPSETVIEWTIME = "/root/settings/view_time";
        public const string CPSETVIEWDATE = "/root/settings/view_date";
        public const string CPSETVIEWALARMTIME = "/root/settings/view_alarmtime";

        // language.
        public const string CPSETLANG = "/root/settings/language";
        
        // internal_ptt_dis.
        public const string CPSETINTERPTTDIS = "/root/settings/internal_ptt_dis";

        // prog mode dis.
        public const string CPSETPROGMODEDIS = "/root/settings/prog_mode_dis";

        // tx_timeout_timer_dis.
        public const string CPSETXTIMEOUTDIS = "/root/settings/tx_timeout_timer_dis";

        // tx_timer.
        public const string CPSETTXTIMEOUTTIMER = "/root/settings/tot_timer";
        
        // mngr mode.
        public const string CPSETMNGRMODE = "/root/settings/manger_mode_list";
        public const string CPSETMNGRMODEMEMTYPE = "/root/settings/manager_mode_member_type";
        
        // see all group
        public const string CPSETSEEALLGRP = "/root/settings/see_all_group_list";
        public const string CPSETSEEALLGRPMEMTYPE = "/root/settings/see_all_group_member_type";

        // set time using pc clock.
        public const string CPSETUSINGPCCLOCK = "/root/settings/set_time_using_pc_clock";

        // alarm enable
        public const string CPSETALARMEN = "/root/settings/alarm_en";
        #endregion
        #region part5. lists
        /// <summary>
        /// Scroll bits go right to left, one character per contact, and the type string holds one
        /// '^'-separated entry for each bit.
        /// </summary>
        public const string CPLSTSCROLL = "/root/lists/scroll_list";
        public const string CPLSTSCROLLMEMTYPE = "/root/lists/scroll_list_member_type";

        public const string CPLSTSCANSET = "/root/lists/scan_list";
        public const string CPLSTSCANMEMTYPE = "scan_member_type";
        public const string CPLSTSCAN = "scan";
        #endregion
        #endregion

        // the backlight time array.
        public static int[] BACKLIGHTARRAY = { 90, 30, 20, 10, 5 };

        /// <summary>
        /// key(INTEGER) -- value(STRING)
        /// key(STRING) -- value(INTEGER)
        /// </summary>
        public static Hashtable languageTable = new Hashtable();

        // default encoder. 
        public static Encoding defaultEncoder = System.Text.Encoding.GetEncoding("iso-8859-1");

        // table used to compare strings.
        internal static int[] IndexTable =
            {
                0, 28, 29, 30, 31, 32, 33, 34, 35, 36, 37, 38, 39, 40, 41, 42, 43, 44, 45, 46, 47, 48, 49, 50, 51, 52, 53, 54, 55, 56, 57, 58, 1, 69, 70, 71, 72, 73, 74, 75, 76, 77, 78, 79, 80, 81, 82, 83, 59, 60, 61, 62, 63, 64, 65, 66, 67, 68, 84, 85, 86, 87, 88, 89, 90, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20, 21, 22, 23, 24, 25, 26, 27, 91, 92, 93, 94, 95, 96, 
		        2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20, 21, 22, 23, 24, 25, 26, 27, 97, 98, 99, 100, 101, 102, 103, 104, 105, 106, 107, 108, 109, 110, 111, 112, 113, 114, 115, 116, 117, 118, 119, 120, 121, 122, 123, 124, 125, 126, 127, 128, 129, 130, 131, 132, 133, 134, 135, 136, 137, 138, 139, 140, 141, 142, 143, 144, 145, 146, 147, 148, 149, 150, 151, 152, 153, 154, 155, 156, 157, 158, 159, 160, 161, 162, 163, 164, 165, 
		        2, 2, 2, 2, 2, 2, 166, 4, 6, 6, 6, 167, 168, 10, 169, 170, 171, 15, 16, 16, 16, 16, 16, 172, 16, 22, 22, 22, 22, 173, 174, 175, 
		        2, 2, 2, 2, 2, 2, 176, 4, 6, 6, 6, 177, 178, 10, 179, 180, 181, 15, 16, 16, 16, 16, 16, 182, 16, 22, 22, 22, 22, 183, 184, 185        
            };

        /// <summary>
        /// The table holds both directions in one Hashtable, so an integer id and a resource key
        /// never collide; adding a language needs both entries or lookups in one direction fail.
        /// </summary>
        static DtrCons()
        {
            // language id -> resource key.
            languageTable.Add(0, "TEnglish");
            languageTable.Add(1, "TSpanish");
            languageTable.Add(4, "TFrench");
            languageTable.Add(5, "TPortuguese");
            languageTable.Add(7, "TGerman");
            languageTable.Add(9, "TDutch");

            // resource key -> language id.
            languageTable.Add("TEnglish", 0);
            languageTable.Add("TSpanish", 1);
            languageTable.Add("TFrench", 4);
            languageTable.Add("TPortuguese", 5);
            languageTable.Add("TGerman", 7);
            languageTable.Add("TDutch", 9);
        }

        #region self-defined function
        /// <summary>
        /// Verifying the firmware version number.
        /// </summary>
        /// <param name="strFirmver"></param>
        /// <returns></returns>
        public static bool ValidateVersion(string strFirmver)
        {
            // Expects a phase letter then three dot-separated fields, e.g. "R5E.06.00": phase 'R',
            // release 0x5E, version 6, revision 0. Fewer fields throws.
            string[] strItems = strFirmver.Split('.');
            char phase = strItems[0][0];
            // The release is hex while version and revision are parsed as decimal.
            int release = int.Parse(strItems[0].Substring(1), System.Globalization.NumberStyles.HexNumber);
            int ver = int.Parse(strItems[1]);
            int rev = int.Parse(strItems[2]);

            bool result = false;
            // Only release 0x5E passes, with version at most 0x08; rev >= 0 is true for any parsed
            // value.
            if (DEF_FIRMWARE_RELEASE == release && ver <= DEF_FIRMWARE_VER && rev >= DEF_FIRMWARE_REVISION)
            {
                result = true;
            }

            if (REL_FIRMWARE_PHASE == phase)
            {
                // For a release build this leaves the result from the check above unchanged.
                result &= true;
            }
            else if (DEV_FIRMWARE_PHASE == phase)
            {
                // For a development build this sets the result to true whatever the version
                // numbers are; any other phase letter keeps the version check result.
                result |= true;
            }

            return result;
        }

        /// <summary>
        /// Whether the firmware version is permitted to retrieve infor of public banks.
        /// </summary>
        /// <param name="strFirmver"></param>
        /// <returns></returns>
        public static bool IsBankInfoAvaiable(string strFirmver)
        {
            string[] firmver = strFirmver.Split('.');

            // [1],[2] represents the version of firmware.
            int nversion = int.Parse(firmver[1]);
            int nrevision = int.Parse(firmver[2]);

            // Versions x.05.00, x.03.00 - x.03.04 and development versions up to revision 22 do not support public banks.
            if ((5 == nversion && 0 == nrevision) || (3 == nversion && nrevision <= 4) || ((DEV_FIRMWARE_PHASE == firmver[0][0]) && (nrevision <= 22)))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// convert nStartByte bytes to BigEdian.
        /// </summary>
        /// <param name="data"></param>
        /// <param name="nStartByte">the start byte..</param>
        /// <param name="nByteCount">byte count</param>
        public static void SwapEndianInByte(byte[] data, int nStartByte, int nByteCount)
        {
            // Reverses bytes nStartByte through tail in place; e.g. start 0, count 4 swaps 0<->3
            // then 1<->2.
            int tail = nStartByte + nByteCount - 1;
            // The do-while always makes one swap, so a count of 1 or 0 still exchanges bytes, and
            // a count of 0 touches the byte before the start.
            do
            {
                byte temp = data[nStartByte];
                data[nStartByte] = data[tail];
                data[tail] = temp;
                nStartByte++;
                tail--;
            } while (nStartByte < tail);
        }

        /// <summary>
        /// 2-bit edian is different from 32-bit edian.
        /// </summary>
        /// <param name="data"></param>
        /// <param name="nStartBit"></param>
        /// <param name="nBitCount"></param>
        public static void SwapEdianInBit(byte[] data, int nStartBit, int nBitCount)
        {
            // BitArray numbers bits from the least significant bit of data[0] upwards, so
            // nStartBit is counted in that order.
            BitArray ndBit = new BitArray(data);

            int end = nStartBit + nBitCount - 1;

            // only swaps the bits.
            do
            {
                bool temp = ndBit[nStartBit];
                ndBit[nStartBit] = ndBit[end];
                ndBit[end] = temp;

                nStartBit++;
                end--;
            } while (nStartBit < end);

            // Writes the whole array back, not just the swapped range.
            ndBit.CopyTo(data, 0);
        }

        /// <summary>
        /// Get task data from specified position .
        /// After extracted, we must swap the edian. Because IPDR use little edian.
        /// While C# use big edian.
        /// </summary>
        /// <param name="data"></param>
        /// <param name="nStartBit"></param>
        /// <param name="nBitCount"></param>
        /// <returns></returns>
        public static ulong ExtractInt(byte[] data, int nStartBit, int nBitCount)
        {
            ulong nResult = 0;

            // A 64-bit count is refused even though a ulong could hold it.
            if (nBitCount >= 64)
            {
                throw new Exception("out of range.");
            }

            BitArray ndBit = new BitArray(data);
            for (int i = 0; i < nBitCount; i++)
            {
                // Reads from the highest bit of the range down, so bit nStartBit lands in the
                // result's lowest position; e.g. bits 0..3 of byte 0x0B give 11.
                nResult = nResult << 1;
                nResult |= Convert.ToUInt64(ndBit[nStartBit + nBitCount - 1 - i]);
            }

            return nResult;
        }

        /// <summary>
        /// Insert value into datas. will apply to saved data.
        /// </summary>
        /// <param name="data"></param>
        /// <param name="nStartBit"></param>
        /// <param name="nBitCount"></param>
        /// <param name="n64Value"></param>
        public static void InsertInt(ref byte[] data, int nStartBit, int nBitCount, ulong n64Value)
        {
            if (nBitCount >= 64)
            {
                throw new Exception("out of range.");
            }

            BitArray ndBit = new BitArray(data);
            for (int i = 0; i < nBitCount; i++)
            {
                // The value's lowest bit goes to bit nStartBit, where ExtractInt reads it back.
                ndBit[nStartBit + i] = (0 != ((n64Value >> i) & 1));
            }

            ndBit.CopyTo(data, 0);
        }

        /// <summary>
        /// Get the member list bases on the input string.
        /// </summary>
        /// <param name="strMember">'1' represents it in members, '0' represents it not in members</param>
        /// <param name="all"></param>
        /// <returns></returns>
        public static Dictionary<string, object> GetPrivateGroupMembers(string strMember, string[] all)
        {
            Dictionary<string, object> members = new Dictionary<string, object>();
            // A length mismatch gives an empty dictionary rather than an error.
            if (strMember.Length == all.Length)
            {
                for (int i = 0; i < all.Length; i++)
                {
                    // Bit is from right to left.
                    if (MEMBER_INDICATOR == strMember[all.Length - i - 1])
                    {
                        // Duplicate names in all throw on Add.
                        members.Add(all[i], null);
                    }
                }
            }
            return members;
        }

        /// <summary>
        /// Get the member list bases on the input string.
        /// member for a public group lists all.
        /// </summary>
        /// <param name="strMember"></param>
        /// <param name="all"></param>
        /// <returns></returns>
        public static Dictionary<string, object> GetMembers(string strMember, string[] all)
        {
            return GetPrivateGroupMembers(strMember, all);
        }

        /// <summary>
        /// Generate automatically contact name of STRING type.
        /// </summary>
        /// <param name="cntType"></param>
        /// <param name="nNum"></param>
        /// <returns></returns>
        public static string DtrGenerateContactName(CONTACT_TYPE cntType, int nNum, IDLDocument doc)
        {
            // Get root.
            INoneRecSet root = doc.Root;

            // Get number of contacts.
            Hashtable allNames = new Hashtable();

            // private contact.
            IRecSet recSetCnt = root.GetSet(CPPRIVATESET) as IRecSet;
            // Names are lowercased, so the uniqueness check ignores case; a duplicate name already
            // stored makes Add throw here.
            int nContacts = (int)(root.GetField(CPPRIVATENUM) as IRangeField).Value;
            int i;
            for (i = 0; i < nContacts; i++)
            {
                allNames.Add((recSetCnt[i, CPNAME] as IStrField).Value.ToLower(), null);
            }

            // goup.
            recSetCnt = root.GetSet(CPPRIVATEGRPSET) as IRecSet;
            nContacts = (int)(root.GetField(CPPRIVATEGRPNUM) as IRangeField).Value;
            int j;
            for (j = 0; j < nContacts; j++)
            {
                allNames.Add((recSetCnt[j, CPNAME] as IStrField).Value.ToLower(), null);
            }

            //public.
            recSetCnt = root.GetSet(CPPUBLICGRPSET) as IRecSet;
            nContacts = (int)(root.GetField(CPPUBLICGRPNUM) as IRangeField).Value;
            for (int k = 0; k < nContacts; k++)
            {
                IRecord cnt = recSetCnt[k];
                allNames.Add((cnt.GetField(CPNAME) as IStrField).Value.ToLower(), null);
            }

            // Get generated names.
            string strName = string.Empty;
            if (CONTACT_TYPE.CONTACT_PRIVATE_TYPE == cntType ||
                CONTACT_TYPE.CONTACT_PRIVATE_GROUP_TYPE == cntType)
            {
                string strContactType = string.Empty;
                if (CONTACT_TYPE.CONTACT_PRIVATE_TYPE == cntType)
                {
                    strContactType = RESOURCE_PRIVATE_NAME;
                }
                else if(CONTACT_TYPE.CONTACT_PRIVATE_GROUP_TYPE == cntType)
                {
                    strContactType = RESOURCE_GROUP_NAME;
                }

                // Prepare the presufix like TProperty TGroup
                strContactType = resSer.GetString(strContactType, doc.Language);

                // control the number of presufix
                int nPrefixTries = 0;
                bool findAvaiable = false;
                do
                {
                    // add numerics at the end of the presufix like TProperty 01
                    strName = string.Format("{0} {1:D2}", strContactType, nNum);
                    if (!allNames.ContainsKey(strName.ToLower()))
                    {
                        findAvaiable = true;
                    }
                    else
                    {
                        // If the base name is taken, tries suffixes -01, -02 and so on up to the
                        // total name count; since each taken name blocks at most one suffix, one
                        // of them is always free.
                        for (int n = 0; n < allNames.Count; n++)
                        {
                            strName = string.Format("{0} {1:D2}-{2:D2}", strContactType, nNum, n + 1);
                            if (!allNames.ContainsKey(strName.ToLower()))
                            {
                                findAvaiable = true;
                                break;
                            }
                        }                        
                    }
                    
                    // If the name is too long, try again with the short presufix.
                    if (strName.Length > DtrCons.MAX_NAME_LENGTH)
                    {
                        nPrefixTries++;
                        // Only one retry with the short prefix is allowed; if that is still too
                        // long, the method throws.
                        if (nPrefixTries >= 2)
                        {
                            throw new Exception(string.Format("failed to create a name for contact type {0} due to the presufix in the languale {1} is too long.", cntType, doc.Language));
                        }
                        if (CONTACT_TYPE.CONTACT_PRIVATE_TYPE == cntType)
                        {
                            strContactType = RESOURCE_PRIVATE_NAME_S;
                        }
                        else if (CONTACT_TYPE.CONTACT_PRIVATE_GROUP_TYPE == cntType)
                        {
                            strContactType = RESOURCE_GROUP_NAME_S;
                        }
                        strContactType = resSer.GetString(strContactType, doc.Language);

                        findAvaiable = false;
                    }
                } while (!findAvaiable);
            }
            else if (CONTACT_TYPE.CONTACT_PUBLIC_GROUP_TYPE == cntType)
            {
                throw new Exception(string.Format("This function dose not support public type."));
            }

            // return the new name.
            return strName;
        }
        #endregion
        #region cp function.
        /// <summary>
        /// Get pid according to current value of pidField.
        /// </summary>
        /// <param name="fldId"></param>
        /// <returns></returns>
        public static long GetPublicId(IListField fldId)
        {
            long id = INVALID_PUBLIC_GRP_ID;
            IRecSet banks = fldId.GetSet(CPPUBLICBANKINFO) as IRecSet;

            int nIndex = fldId.AbsIndex;
            int nAbsIdx = 0;
            // Banks are laid end to end in list order; the index is mapped to its bank, and ids
            // count down from that bank's start pid.
            for (int i = 0; i < MAX_PUBLIC_GRP_BANK; i++)
            {
                INoneRecSet bank = banks[i];

                long nPid = (bank.GetField(CPPUBLICBANKPID) as IRangeField).Value;
                int nBankSize = (int)(bank.GetField(CPPUBLICBANKSIZE) as IRangeField).Value;
                if (nIndex >= nAbsIdx && nIndex < nAbsIdx + nBankSize)
                {
                    // E.g. bank sizes 10 and 5, index 12: this is the second bank at offset 2, so
                    // the id is startPid - 2.
                    id = nPid - (nIndex - nAbsIdx);
                    break;
                }

                nAbsIdx += nBankSize;
            }
            // An index past every bank returns INVALID_PUBLIC_GRP_ID.
            return id;
        }

        /// <summary> 
        /// update the scroll list
        /// nWhere: the pos of the scroll list to be inserted or deleted.
        /// bAdd: whether to add an contact.
        /// </summary>
        /// <param name="nWhere"></param>
        /// <param name="bAdd"></param>
        /// <param name="doc"></param>
        public static void UpdatePrivateScrollList(int nWhere, bool bAdd, IDLDocument doc, int contactType)
        {
            // Get root.
            INoneRecSet root = doc.Root;
            // Every private contact keeps its own scroll bit string and type string, and both must
            // grow or shrink by one entry each time a contact is added or removed.
            IRecSet recSetCnt = root.GetSet(CPPRIVATESET) as IRecSet;
            int nContacts = (int)(root.GetField(CPPRIVATENUM) as IRangeField).Value;

            int i = 0;
            for (i = 0; i < nContacts; i++)
            {
                IScanListField fldScroll = recSetCnt[i, CPINPRIVATESCROLLLIST] as IScanListField;
                IStrField fldMemType = recSetCnt[i, CPMEMBERSTYPE] as IStrField;

                // the middle strings.
                string strMemType = fldMemType.Value;
                string strScroll = fldScroll.Value;

                int i2 = 0;
                int nlen = strScroll.Length;
                if (bAdd)
                {
                    // The new length is used before the insert, so i2 is the position the new
                    // entry will hold after insertion.
                    nlen++;
                    // Positions count from the right, so with nWhere 0 on a 3-char list, nlen
                    // becomes 4 and the '0' goes in at index 3, the rightmost character.
                    i2 = nlen - (nWhere + 1);
                    strScroll = strScroll.Insert(i2, CANDIDATE_MEMBER_INDICATOR.ToString());
                    if (strMemType != string.Empty)
                    {
                        strMemType = strMemType + REFCOUNT_DELIMITER;
                    }
                    // Each member type takes two characters, a digit and '^', so index 2*i2 lines
                    // up with scroll position i2; this holds only while contactType is a single
                    // digit.
                    strMemType = strMemType.Insert(2 * i2, (contactType.ToString() + REFCOUNT_DELIMITER));
                    // The trailing '^' added above only keeps the 2*i2 offset valid for the
                    // insert; it is trimmed so the stored string has separators between entries
                    // only.
                    strMemType = strMemType.TrimEnd(REFCOUNT_DELIMITER);
                }
                else
                {
                    // No range check: nWhere must be below the current length, or Remove throws.
                    i2 = nlen - (nWhere + 1);
                    strScroll = strScroll.Remove(i2, 1);
                    // Appending '^' first makes every entry exactly two characters, so
                    // Remove(2*i2, 2) also works for the last entry; on a single entry the result
                    // is empty and is left as is.
                    strMemType = strMemType + REFCOUNT_DELIMITER;
                    strMemType = strMemType.Remove(2 * i2, 2);
                    if (strMemType != string.Empty)
                    {
                        strMemType = strMemType.TrimEnd(REFCOUNT_DELIMITER);
                    }
                }
                fldScroll.Value = strScroll;
                fldMemType.Value = strMemType;   
            }
        }

        public static void UpdateScrollList(int nWhere, bool bAdd, IDLDocument doc, int contactType)
        {
            // Get root.
            INoneRecSet root = doc.Root;

            IScanListField fldScroll = root.GetField(CPLSTSCROLL) as IScanListField;
            IStrField fldMemType = root.GetField(CPLSTSCROLLMEMTYPE) as IStrField;

            // the middle strings.
            string strMemType = fldMemType.Value;
            string strScroll = fldScroll.Value;

            int i = 0;
            int nlen = strScroll.Length;
            if (bAdd)
            {
                nlen++;
                // Same right-to-left indexing as the per-contact lists: with nWhere 0 the '0' goes
                // at the end of the string.
                i = nlen - (nWhere + 1);
                strScroll = strScroll.Insert(i, CANDIDATE_MEMBER_INDICATOR.ToString());
                if (strMemType != string.Empty)
                {
                    strMemType = strMemType + REFCOUNT_DELIMITER;
                }
                // Type entries are two characters wide, digit plus '^', so 2*i matches scroll
                // position i while contactType stays below 10.
                strMemType = strMemType.Insert(2 * i, (contactType.ToString() + REFCOUNT_DELIMITER));
                strMemType = strMemType.TrimEnd(REFCOUNT_DELIMITER);
            }
            else
            {
                i = nlen - (nWhere + 1);
                strScroll = strScroll.Remove(i, 1);
                // Pads the last entry to two characters so the fixed-width Remove never runs past
                // the end.
                strMemType = strMemType + REFCOUNT_DELIMITER;
                strMemType = strMemType.Remove(2 * i, 2);
                if (strMemType != string.Empty)
                {
                    strMemType = strMemType.TrimEnd(REFCOUNT_DELIMITER);
                }
            }
            fldScroll.Value = strScroll;
            fldMemType.Value = strMemType;
        }

        public static void UpadtePirvateHomeGrp(IDLDocument doc)
        {
           // Get root.
           INoneRecSet root = doc.Root;

           // Get number of contacts.
           IRecSet recSetCnt = root.GetSet(CPPRIVATESET) as IRecSet;
           int nContacts = (int)(root.GetField(CPPRIVATENUM) as IRangeField).Value;
           for (int i = 0; i < nContacts; i++)
           {
               IRecord rec = recSetCnt[i];
               // The none marker puts the list field at its first choice; any other stored value
               // is chosen by its text.
               if (DtrCons.RESOURCE_NONE == rec.GetField(DtrCons.CPHOMEGRPVALUE).StrValue)
               {
                   (rec.GetField(DtrCons.CPHOMEGROUP) as IListField).AbsIndex = (int)HOME_GRP_INDEX.HOME_GRP_INDEX_NONE;
               }
               else
               {
                   (rec.GetField(DtrCons.CPHOMEGROUP) as IListField).SelChoice = rec.GetField(DtrCons.CPHOMEGRPVALUE).StrValue;
               }
           }
        }
        
        /// <summary>
        /// Change the management mode list and see all group in the Dtr_CP after delete or add operation.
        /// </summary>
        /// <param name="nWhere"></param>
        /// <param name="bAdd"></param>
        /// <param name="doc"></param>
        public static void UpdateAdvancedGrps(int nWhere, bool bAdd, IDLDocument doc, int contactType)
        {
            // Get root.
            INoneRecSet root = doc.Root;
            // Runs twice: p = 1 edits the manager-mode list, p = 0 the see-all-group list; a list
            // whose limit flag is off is left unchanged and so is not resized.
            for (int p = 1; p >= 0; p--)
            {
                IScanListField fld = null;
                IBoolField fldEn = null;
                IStrField fldMemType = null;
                if (1 == p)
                {
                    fld = root.GetField(CPSETMNGRMODE) as IScanListField;
                    fldEn = root.GetField(CPLIMITMNGERMODEEN) as IBoolField;
                    fldMemType = root.GetField(CPSETMNGRMODEMEMTYPE) as IStrField;
                }
                else
                {
                    fld = root.GetField(CPSETSEEALLGRP) as IScanListField;
                    fldEn = root.GetField(CPLIMITSEEALLGRPEN) as IBoolField;
                    fldMemType = root.GetField(CPSETSEEALLGRPMEMTYPE) as IStrField;
                }
                if (fldEn.Value)
                {
                    string strAdv = fld.Value;
                    string strMemType = fldMemType.Value;
                    int len = strAdv.Length;
                    int i = 0;
                    if (bAdd)
                    {
                        len++;
                        i = len - (nWhere + 1);
                        strAdv = strAdv.Insert(i, CANDIDATE_MEMBER_INDICATOR.ToString());
                        if (strMemType != string.Empty)
                        {
                            strMemType = strMemType + REFCOUNT_DELIMITER;
                        }
                        // Keeps each type entry two characters wide so its position is twice the
                        // bit position.
                        strMemType = strMemType.Insert(2 * i, (contactType.ToString() + REFCOUNT_DELIMITER));
                        strMemType = strMemType.TrimEnd(REFCOUNT_DELIMITER);
                    }
                    else
                    {
                        i = len - (nWhere + 1);
                        strAdv = strAdv.Remove(i, 1);
                        strMemType = strMemType + REFCOUNT_DELIMITER;
                        // After the padding each entry is exactly two characters, so one Remove
                        // takes out the digit and its separator.
                        strMemType = strMemType.Remove(2 * i, 2);
                        if (strMemType != string.Empty)
                        {
                            strMemType = strMemType.TrimEnd(REFCOUNT_DELIMITER);
                        }
                    }
                    fld.Value = strAdv;
                    fldMemType.Value = strMemType;
                }
            }
        }
        #endregion
        #region cp version associated method.
        // the two functions are similar.
        internal static int _CompairFun(object objA, object objB, bool bAscend)
        {
            string strA = objA.ToString();
            string strB = objB.ToString();
            int result = 0;

            int i = 0;
            for (; i < strA.Length && i < strB.Length; i++)
            {
                // Each char's code indexes IndexTable directly, so any character at or above the
                // table length throws IndexOutOfRangeException; names are expected to hold Latin-1
                // characters only.
                result = IndexTable[strA[i]] - IndexTable[strB[i]];
                if (0 != result)
                {
                    break;
                }
            }

            // if one string is a leading part of another string
            if (i >= strA.Length || i >= strB.Length)
            {
                result = strA.Length - strB.Length;
            }

            if (!bAscend)
            {
                result = -result;
            }
            return result;
        }

        public static int CompairByAscend(object objA, object objB)
        {
            return _CompairFun(objA, objB, true);
        }

        public static int CompairByDescend(object objA, object objB)
        {
            return _CompairFun(objA, objB, false);
        }                
        #endregion

        #region get version information.
        public static CLONE_VERSION_T GetCloneCode(IDLDocument doc)
        {
            // radio information must not be empty.
            CpModel model = CPServiceFactory.CpModelInfor.GetCpModel(doc.RadioInfor.Model, doc.RadioInfor.Version);
            // A radio model/version pair with no entry throws with this resource-style message
            // key.
            if (null == model)
            {
                throw new Exception("ECPModelVerInfor18004");
            }
            // Only the first '^'-separated field of the clone string is used, and it must parse as
            // an integer.
            return (CLONE_VERSION_T)Int32.Parse(model.Clone.Split('^')[0]);
        }

        /// <summary>
        /// Get generation from firmware version
        /// </summary>
        /// <param name="strFirmVer"></param>
        /// <returns></returns>
        public static DTR_GENERATION GetGeneration(string strFirmVer)
        {
            // the first char of firmware string is ignored, example(R9.01.17).
            string[] values = strFirmVer.Substring(1).Split('.');

            // R[IPDR Version 0x5E only].[Major Version: Subscriber Firmware Generation].[Minor Version: Update Version]
            int nFirmwareRev = (Int32.Parse(values[0], System.Globalization.NumberStyles.HexNumber) * 1000) +
                                (Int32.Parse(values[1], System.Globalization.NumberStyles.HexNumber) * 100) +
                                Int32.Parse(values[2], System.Globalization.NumberStyles.HexNumber);           

            // G1: 9.03.0 - 9.03.4.
            if (94500 == nFirmwareRev || (94300 <= nFirmwareRev && 94304 >= nFirmwareRev))
            {
                return DTR_GENERATION.G1;
            }
            // G2: R9.03.5.
            else if (94305 == nFirmwareRev)
            {
                return DTR_GENERATION.G2;
            }
            // G3: R9.01.1 - R9.05.9
            else if ((94600 <= nFirmwareRev && 94753 >= nFirmwareRev) 
                || (94306 <= nFirmwareRev && 94453 >= nFirmwareRev)
                || (94501 <= nFirmwareRev && 94653 >= nFirmwareRev))
            {
                return DTR_GENERATION.G3;
            }
            else
            {
                throw new Exception("invalid firmware version.");
            }        
        }
        #endregion
    }
}
