namespace PSM_Pygmy_Lib
{
    ///-----------------------------------------------------------------------------
    /// <summary>
    /// Purpose: Configuration for the lib Pygmy
    /// 
    /// Threading:
    ///     mbMultiThreading bool
    /// </summary>
    ///-----------------------------------------------------------------------------
    public class Pyg_ConfigLib
    {
        //-----------------------------------------------------------
        public static bool mbMultiThreading = true;

        //-----------------------------------------------------------
        public static int miNumDataBuffers = 2;
    }
}
