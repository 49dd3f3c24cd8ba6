/*
 * Inspects the PC before launch and gathers the findings into a SystemCheckResult: OS description,
 * DirectX files, the Visual C++ runtime, free disk space, configured required files and
 * administrator rights. Run resolves the working directory once and passes it, with the config and
 * the result, to each private check. Each check appends its own CheckItem and fills its info
 * string. Every check catches its own errors, so one failure leaves the rest running. Summary
 * later renders the collected items as text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Text;
using Microsoft.Win32;

namespace VelraDex
{
    /// <summary>Resultado de una comprobación del sistema.</summary>
    public class CheckItem
    {
        public CheckStatus Status;
        public string Title;
        public string? Detail;
        /// <summary>
        /// FixText and FixUrl stay null when a check passes; a problem item may carry FixText with
        /// no URL, as the disk and required-file checks do.
        /// </summary>
        public string? FixText;
        public string? FixUrl;
    }

    public class SystemCheckResult
    {
        public readonly List<CheckItem> Items = new List<CheckItem>();
        /// <summary>
        /// Short info lines filled by the checks; they stay empty when a check is switched off, for
        /// example DxInfo when CheckDirectX is false.
        /// </summary>
        public string OsInfo = "", DxInfo = "", VcInfo = "", DiskInfo = "";
        public bool Admin;

        /// <summary>
        /// HasFail and HasWarn scan the items independently, so a result can report both, and an
        /// empty result reports neither.
        /// </summary>
        public bool HasFail
        {
            get { foreach (CheckItem i in Items) if (i.Status == CheckStatus.Fail) return true; return false; }
        }

        public bool HasWarn
        {
            get { foreach (CheckItem i in Items) if (i.Status == CheckStatus.Warn) return true; return false; }
        }

        public void Add(CheckStatus s, string title, string? detail, string? fixText = null, string? fixUrl = null)
        {
            Items.Add(new CheckItem { Status = s, Title = title, Detail = detail, FixText = fixText, FixUrl = fixUrl });
        }
    }

    public static class SystemCheck
    {
        /// <summary>
        /// Ejecuta todas las comprobaciones según la configuración. d3dx9,
        /// el runtime VC++ local, el disco y los archivos requeridos se
        /// miran en el directorio de trabajo.
        /// </summary>
        public static SystemCheckResult Run(LauncherConfig cfg)
        {
            var r = new SystemCheckResult();
            // All file and disk checks below use this one directory; if resolving it throws, the
            // game base directory is used instead.
            string work = WorkDir(cfg, cfg.WorkingDirFor());

            try
            {
                r.OsInfo = RuntimeInformation.OSDescription +
                    (Environment.Is64BitOperatingSystem ? " (64-bit)" : " (32-bit)") +
                    ", .NET " + Environment.Version + (Environment.Is64BitProcess ? " x64" : " x86");
            }
            catch { r.OsInfo = Environment.OSVersion.ToString(); }
            r.Add(CheckStatus.Ok, Lang.T("Windows"), r.OsInfo);
            if (cfg.CheckDirectX) DirectXCheck(cfg, work, r);
            if (cfg.CheckVCRuntime) VcRuntimeCheck(cfg, work, r);
            DiskCheck(cfg, work, r);
            RequiredFilesCheck(cfg, work, r);
            try
            {
                r.Admin = new WindowsPrincipal(WindowsIdentity.GetCurrent()).IsInRole(WindowsBuiltInRole.Administrator);
            }
            catch { r.Admin = false; }
            // Added as Ok in both cases, so missing admin rights only change the detail text and
            // never raise HasFail or HasWarn.
            r.Add(CheckStatus.Ok, Lang.T("Permisos de administrador"),
                r.Admin ? Lang.T("La lanzadora se ejecuta con permisos de administrador.")
                        : Lang.T("No se puede reiniciar como administrador automáticamente."));
            return r;
        }

        private static void DirectXCheck(LauncherConfig cfg, string work, SystemCheckResult r)
        {
            string systemDir = Environment.SystemDirectory;
            // DirectX 8 mode checks only d3d8.dll in the system directory and returns; any other
            // value takes the DX9 path below.
            if (cfg.DirectX == 8)
            {
                bool okDx8 = HasFile(systemDir, "d3d8.dll");
                r.DxInfo = "DirectX 8 d3d8.dll=" + (okDx8 ? "OK" : "FALTA");
                r.Add(okDx8 ? CheckStatus.Ok : CheckStatus.Fail,
                    Lang.T("DirectX") + " (DX8)", okDx8 ? Lang.T("d3d8.dll encontrado.") : Lang.T("Falta d3d8.dll."),
                    okDx8 ? null : Lang.T("Instalar"), okDx8 ? null : FixUrl(cfg.DirectXUrl));
                return;
            }

            bool hasD3d8On9 = HasFile(systemDir, "d3d8to9.dll");
            // Takes the first listed d3dx9 file present in the working directory, so with both
            // d3dx9_27.dll and d3dx9_43.dll present, DxInfo names d3dx9_27.dll.
            string? d3dx = FindFile(work,
                "d3dx9_27.dll", "d3dx9_31.dll", "d3dx9_42.dll", "d3dx9_43.dll");
            r.DxInfo = "d3d8to9.dll=" + (hasD3d8On9 ? "OK" : "FALTA") +
                       ", d3dx9=" + (d3dx ?? "FALTA");
            r.Add(hasD3d8On9 ? CheckStatus.Ok : CheckStatus.Fail,
                Lang.T("DirectX") + " (DX9 — d3d8to9.dll)",
                hasD3d8On9 ? Lang.T("d3d8to9.dll encontrado en este Windows.")
                           : Lang.T("Falta d3d8to9.dll."),
                hasD3d8On9 ? null : Lang.T("Instalar"),
                hasD3d8On9 ? null : FixUrl(cfg.DirectXUrl));
            // A missing d3dx9 file is only a warning, while a missing d3d8to9.dll is a failure.
            if (d3dx == null)
                r.Add(CheckStatus.Warn, "Runtime d3dx9",
                    Lang.T("Falta la instalación del runtime d3dx9."),
                    Lang.T("Instalar"), FixUrl(cfg.DirectXUrl));
        }

        private static void VcRuntimeCheck(LauncherConfig cfg, string work, SystemCheckResult r)
        {
            string? vc = FindVcRuntime(work);
            // A local copy counts as installed without reading the registry, and VcInfo then holds
            // its full path; further down it holds True or False instead.
            if (vc != null)
            {
                r.VcInfo = "Microsoft Visual C++ Runtime=" + vc;
                r.Add(CheckStatus.Ok, Lang.T("Microsoft Visual C++ Runtime"), Lang.T("Bibliotecas instaladas."));
                return;
            }
            // Sin copia local en el trabajo: registro VC14 o system32.
            bool instalada = VcRegistryInstalled() || HasFile(Environment.SystemDirectory, "vcruntime140.dll");
            r.VcInfo = "Microsoft Visual C++ Runtime=" + instalada;
            r.Add(instalada ? CheckStatus.Ok : CheckStatus.Fail,
                Lang.T("Microsoft Visual C++ Runtime"),
                instalada ? Lang.T("Instalado.")
                          : Lang.T("No se detecta la instalación del runtime."),
                instalada ? null : Lang.T("Instalar"), instalada ? null : FixUrl(cfg.VCRedistUrl));
        }

        private static void DiskCheck(LauncherConfig cfg, string work, SystemCheckResult r)
        {
            try
            {
                // An empty working directory falls back to the base directory, and GetPathRoot
                // reduces the full path to a drive root such as C:\.
                string drive = Path.GetPathRoot(Path.GetFullPath(string.IsNullOrEmpty(work) ? cfg.BaseDir : work));
                var d = new DriveInfo(drive);
                // Integer division truncates to whole megabytes: 5,368,709,120 available bytes
                // become 5120 MB.
                long freeMb = d.AvailableFreeSpace / (1024 * 1024);
                r.DiskInfo = drive + " " + freeMb + " MB libres, " + cfg.MinFreeDiskMB + " MB requeridos";
                // Exactly the required amount passes; a failing item gets fix text but no URL.
                bool ok = freeMb >= cfg.MinFreeDiskMB;
                r.Add(ok ? CheckStatus.Ok : CheckStatus.Fail, Lang.T("Espacio en disco"),
                    string.Format(ok ? Lang.T("{0} MB libres en {1}.") : Lang.T("Solo {0} MB libres en {1}."), freeMb, drive.TrimEnd('\\')),
                    ok ? null : Lang.T("Corregir"));
            }
            catch (Exception e)
            {
                r.DiskInfo = "error: " + e.Message;
                r.Add(CheckStatus.Warn, Lang.T("Espacio en disco"), e.Message);
            }
        }

        private static void RequiredFilesCheck(LauncherConfig cfg, string work, SystemCheckResult r)
        {
            // A null list means nothing to check, and blank entries are skipped; each missing file
            // is a warning, never a failure.
            if (cfg.RequiredFiles == null) return;
            foreach (string rf in cfg.RequiredFiles)
            {
                if (string.IsNullOrWhiteSpace(rf)) continue;
                // Ruta absoluta o relativa al directorio de trabajo.
                bool has = File.Exists(Path.IsPathRooted(rf) ? rf : Path.Combine(work, rf));
                r.Add(has ? CheckStatus.Ok : CheckStatus.Warn, Lang.T("Archivo requerido") + ": " + rf,
                    has ? Lang.T("Encontrado.") : Lang.T("No encontrado."),
                    has ? null : Lang.T("Corregir"));
            }
        }

        /// <summary>Directorio de trabajo resuelto; si falla, el del juego.</summary>
        private static string WorkDir(LauncherConfig cfg, string pathSpec)
        {
            try { return cfg.Resolve(pathSpec); }
            catch { return cfg.BaseDir; }
        }

        private static bool HasFile(string dir, string name)
        {
            // An empty directory or any path error is reported as not found.
            try { return !string.IsNullOrEmpty(dir) && File.Exists(Path.Combine(dir, name)); }
            catch { return false; }
        }

        /// <summary>Primer archivo de la lista encontrado en el directorio.</summary>
        private static string? FindFile(string dir, params string[] names)
        {
            foreach (string n in names)
            {
                if (HasFile(dir, n)) return n;
            }
            return null;
        }

        /// <summary>
        /// Copia local del runtime Visual C++ en el directorio de trabajo,
        /// en la carpeta vcredist o en la raíz.
        /// </summary>
        private static string? FindVcRuntime(string work)
        {
            // The vcredist subfolder is tried before the working directory root, and the first
            // existing path wins; a null work makes both paths relative to the current directory.
            foreach (string c in new[]
            {
                Path.Combine(work ?? "", "vcredist", "vcruntime140.dll"),
                Path.Combine(work ?? "", "vcruntime140.dll")
            })
            {
                try { if (File.Exists(c)) return c; } catch { }
            }
            return null;
        }

        /// <summary>Registro clásico del redistribuible VC14: Installed = 1.</summary>
        private static bool VcRegistryInstalled()
        {
            try
            {
                // Only the x64 runtime key is read.
                using (RegistryKey? k = Registry.LocalMachine.OpenSubKey(
                    "SOFTWARE\\Microsoft\\VisualStudio\\14.0\\VC\\Runtimes\\x64"))
                {
                    if (k != null)
                    {
                        object? v = k.GetValue("Installed");
                        // The value must convert to exactly 1; a value that cannot be converted
                        // throws, is caught, and counts as not installed.
                        if (v != null && Convert.ToInt32(v) == 1) return true;
                    }
                }
            }
            catch { }
            return false;
        }

        private static string? FixUrl(string url)
        {
            // A blank URL becomes null so no fix link is offered; any other URL is trimmed.
            return string.IsNullOrWhiteSpace(url) ? null : url.Trim();
        }

        /// <summary>Texto resumen (para copiar / mostrar en diálogo).</summary>
        public static string Summary(SystemCheckResult r, bool problemsOnly)
        {
            var s = new StringBuilder();
            foreach (CheckItem it in r.Items)
            {
                // With problemsOnly set, Ok items are skipped and only warnings and failures
                // remain.
                if (problemsOnly && it.Status == CheckStatus.Ok) continue;
                // Each item becomes one line: a status tag, the title, then the detail after a
                // dash and the fix text after an arrow, each only when present.
                s.Append(it.Status == CheckStatus.Fail ? "[ERROR] " : (it.Status == CheckStatus.Warn ? "[AVISO] " : "[OK] "));
                s.Append(it.Title);
                if (!string.IsNullOrEmpty(it.Detail)) { s.Append(" — "); s.Append(it.Detail); }
                if (!string.IsNullOrEmpty(it.FixText)) { s.Append(" → "); s.Append(it.FixText); }
                s.Append('\n');
            }
            // TrimEnd drops the final newline; with no items left the result is an empty string.
            return s.ToString().TrimEnd();
        }
    }
}
