/*
 * Groups numeric constants into enumerations whose explicit member values carry meaning.
 */
using Motorola.CommonTool.ResourceManager;
using Motorola.CommonTool.CPService;
using Motorola.CommonTool.DL;

namespace BL.Dtr.Constants
{
    /// <summary>
    /// Backed by sbyte, so the unused marker -1 fits beside the non-negative contact kinds.
    /// </summary>
    public enum CONTACT_TYPE : sbyte
    {
        CONTACT_UNUSED = -1,
        CONTACT_PRIVATE_TYPE = 0,
        CONTACT_PRIVATE_GROUP_TYPE = 1,
        CONTACT_PUBLIC_GROUP_TYPE = 2,
        CONTACT_SELF_TYPE = 3
    }

    public enum DTR_GENERATION : int
    {
        G1,
        G2,
        G3,
        /// <summary>
        /// LATEST shares G3's value, 2, so it names the newest generation without adding a number.
        /// </summary>
        LATEST = G3
    }

    public enum HOME_GRP_INDEX : int
    {
        HOME_GRP_INDEX_NONE = 0
    }

    public enum RINGER_INDEX : int
    {
        RINGER_MINIMUM_INDEX = 0
    }

    public enum CHANNEL_INDEX
    {
        CHANNEL_MIMNIMUM_INDEX = 0,
        CHANNEL_TWO_INDEX = 1,
        CHANNEL_THREE_INDEX = 2,
        CHANNEL_FOUR_INDEX = 3,
        CHANNEL_FIVE_INDEX = 4,
        CHANNEL_SIX_INDEX = 5,
        CHANNEL_SEVEN_INDEX = 6,
        /// <summary>
        /// Indexes are zero-based; this member jumps to 9, leaving 7 and 8 undefined.
        /// </summary>
        CHANNEL_FEMA_DEFAULT_INDEX = 9
    }
    
    public enum CLONE_VERSION_T
    {
        /// <summary>
        /// Implicitly 0; later members carry explicit, non-contiguous values.
        /// </summary>
        ALL_RM,

        DISTRIBUTOR_RM = 1,

        DEALER_RM = 3,

        LAM_RM = 10,

        EMEA_RM = 11,

        PERU_RM = 15 ,
            
        FEMA_RM_710 = 20,
            
        FEMA_RM_720 = 21
    }
}
