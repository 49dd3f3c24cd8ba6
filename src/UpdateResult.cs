/*
 * What Updater.Run hands back and reports. UpdateResult carries the error key and its texts, and
 * the counts of downloaded and retired files; UpdateProgress is one progress report with the
 * current state text, the file in flight and the byte figures.
 */
namespace VelraDex;

/// <summary>Resultado de una comprobación de actualización.</summary>
public class UpdateResult
{
    /// <summary>Lang key of the failure; null when the run succeeded.</summary>
    public string? ErrorKey;
    /// <summary>ErrorText() as it was when the failure was recorded.</summary>
    public string? Error;
    public string? ErrorDetail;
    /// <summary>True once a mirror answered both manifest requests.</summary>
    public bool ServerReachable;
    public bool LauncherReplaced;
    public int Downloaded;
    public int Deleted;

    /// <summary>
    /// The localized ErrorKey text, then ErrorDetail on a new line when there is one; empty when
    /// no error is set.
    /// </summary>
    public string ErrorText()
    {
        if (ErrorKey == null) return "";
        var text = Lang.T(ErrorKey);
        return string.IsNullOrEmpty(ErrorDetail) ? text : text + "\n" + ErrorDetail;
    }
}

/// <summary>Un aviso de progreso de la actualización.</summary>
public class UpdateProgress
{
    public string State = "";
    public string? FileName;
    public long FileDone, FileTotal;
    public long TotalDone, TotalAll;
    public double BytesPerSecond;
}
