/*
 * The signed update manifest as Updater.Run reads it with Updater.JsonOptions: the format number,
 * the version that the rollback guard compares, the files the client folder must hold, the files
 * to retire and the files that must always be rehashed.
 */
namespace VelraDex;

/// <summary>Manifiesto firmado de la actualización.</summary>
public class Manifest
{
    /// <summary>Run accepts only format 2.</summary>
    public int format { get; set; }
    public long version { get; set; }
    public List<ManifestFile>? files { get; set; }
    /// <summary>Relative paths retired into Updater.RetiredDir.</summary>
    public List<string>? delete { get; set; }
    /// <summary>Paths of files that are rehashed on every check; each must also be in files.</summary>
    public List<string>? required { get; set; }
}

/// <summary>Un archivo del manifiesto: ruta relativa con '/', tamaño y SHA-256 en hexadecimal.</summary>
public class ManifestFile
{
    public string path { get; set; } = "";
    public long size { get; set; }
    public string sha256 { get; set; } = "";
}
