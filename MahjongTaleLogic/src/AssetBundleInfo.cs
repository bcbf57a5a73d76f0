/*
 * Describes one asset bundle by type, download URL format and file key, with value equality based
 * only on FileKey. Two entries with the same key but different types or URLs count as equal, and a
 * null key hashes to 0.
 */
using MahjongTaleLogic.Communication.Enumerations;

public struct AssetBundleInfo
{
    public AssetBundleType Type { get; set; }
    public string DownloadUrlFormat { get; set; }
    public string FileKey { get; set; }
    public bool Equals(AssetBundleInfo other)
    {
        return string.Equals(FileKey, other.FileKey);
    }
    public override bool Equals(object obj)
    {
        if (ReferenceEquals(null, obj)) return false;
        return obj is AssetBundleInfo && Equals((AssetBundleInfo)obj);
    }
    public override int GetHashCode()
    {
        return FileKey != null ? FileKey.GetHashCode() : 0;
    }
    /// <summary>
    /// Calls the static object.Equals, which boxes both values and reaches the FileKey comparison
    /// above.
    /// </summary>
    public static bool operator ==(AssetBundleInfo left, AssetBundleInfo right)
    {
        return Equals(left, right);
    }
    public static bool operator !=(AssetBundleInfo left, AssetBundleInfo right)
    {
        return !Equals(left, right);
    }        
}
