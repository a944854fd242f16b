namespace Win32.Msi.Enumerations
{
    // The enumerations of the Windows SDK's MsiQuery.h and Msi.h that the msi.dll imports of Query
    // take or return, with the SDK's values. Only the members that the code names are listed.

    /// <summary>
    /// The column information that MsiViewGetColumnInfo returns.
    /// </summary>
    public enum MSICOLINFO
    {
        MSICOLINFO_NAMES = 0,
        MSICOLINFO_TYPES = 1
    }

    /// <summary>
    /// The error that MsiViewGetErrorW reports for a column.
    /// </summary>
    public enum MSIDBERROR
    {
    }

    /// <summary>
    /// The operation of MsiViewModify.
    /// </summary>
    public enum MSIMODIFY
    {
    }

    /// <summary>
    /// The result of a condition or of a persistence test.
    /// </summary>
    public enum MSICONDITION
    {
    }

    /// <summary>
    /// Whether a database is being read or written.
    /// </summary>
    public enum MSIDBSTATE
    {
    }

    /// <summary>
    /// A run mode of an installation.
    /// </summary>
    public enum MSIRUNMODE
    {
    }

    /// <summary>
    /// The type of a message that MsiProcessMessage sends.
    /// </summary>
    public enum INSTALLMESSAGE
    {
    }

    /// <summary>
    /// The installed or requested state of a feature or component.
    /// </summary>
    public enum INSTALLSTATE
    {
    }

    /// <summary>
    /// The part of the feature tree that MsiGetFeatureCostW costs.
    /// </summary>
    public enum MSICOSTTREE
    {
    }
}
