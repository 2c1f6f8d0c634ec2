/*
 * Stand-in for the phone's permission plug-in: it answers from the grant that the host sets, as
 * the phone's settings would.
 */
public enum AndroidPermission { WRITE_EXTERNAL_STORAGE }

public static class UniAndroidPermission
{
    /// <summary>Host side: whether the phone has granted storage to the game.</summary>
    public static bool StorageGranted;

    public static bool IsPermitted(AndroidPermission permission) => permission == AndroidPermission.WRITE_EXTERNAL_STORAGE && StorageGranted;
}
