/*
 * Declares the shared enumerations for unit skins, base models and derived models; the two model
 * enums give explicit codes, with 0 for Undefined or NONE.
 */
namespace Cal6320WinApp
{
    //====================================================================
    // Declares the different skins that can be used
    //====================================================================
    public enum UnitSkinEnum { Dorsaro, Zallanex, Zallanex240V };


    public enum SFGBaseModel
    {
        Undefined = 0,
        PH3350 = 1,
        PH6312 = 2,
        PH6320 = 3,
        PH6412 = 4,
        PH6420 = 5
    }

    public enum SFGDerivedModel
    {
        NONE = 0,
        PH6212 = 1,
        PH6220 = 2
    }

}
