// Part of the Syncfusion DocToPDFConverter stand-in: tells PDFsharp where the fonts of a document
// are. A family is looked up among the TrueType files of this machine (Windows' font folder,
// /usr/share/fonts and the like) by file name, then by a metric-alike family (Liberation, DejaVu);
// with none found, the Segoe WP fonts that ship inside the PDFsharp package are used.
using PdfSharp.Fonts;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Syncfusion.DocToPDFConverter
{
    internal class ResolvedorFontes : IFontResolver
    {
        private const string SegoeWp = "*segoewp";
        private const string SegoeWpNegrito = "*segoewp-bold";

        private static readonly object Trava = new object();
        private readonly Dictionary<string, string> arquivosPorNome = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, byte[]> dadosPorFace = new Dictionary<string, byte[]>(StringComparer.Ordinal);

        private ResolvedorFontes()
        {
            var pastas = new List<string>
            {
                Environment.GetFolderPath(Environment.SpecialFolder.Fonts),
                "/usr/share/fonts",
                "/usr/local/share/fonts",
                Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".fonts")
            };

            foreach (var pasta in pastas.Where(p => !string.IsNullOrEmpty(p) && Directory.Exists(p)))
            {
                IEnumerable<string> arquivos;
                try
                {
                    arquivos = Directory.GetFiles(pasta, "*.ttf", SearchOption.AllDirectories);
                }
                catch (Exception)
                {
                    continue;
                }
                foreach (var arquivo in arquivos)
                {
                    var nome = Normalizar(Path.GetFileNameWithoutExtension(arquivo));
                    if (!arquivosPorNome.ContainsKey(nome))
                        arquivosPorNome[nome] = arquivo;
                }
            }
        }

        /// <summary>
        /// Põe o resolvedor em uso no PDFsharp, uma vez, se nenhum outro já estiver.
        /// </summary>
        public static void Registrar()
        {
            lock (Trava)
            {
                if (GlobalFontSettings.FontResolver == null)
                    GlobalFontSettings.FontResolver = new ResolvedorFontes();
            }
        }

        public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic)
        {
            foreach (var base_ in Candidatos(familyName))
            {
                var arquivo = Achar(base_, isBold, isItalic);
                if (arquivo != null)
                    return new FontResolverInfo(arquivo);

                var regular = Achar(base_, false, false);
                if (regular != null)
                    return new FontResolverInfo(regular, isBold, isItalic);
            }

            return new FontResolverInfo(isBold ? SegoeWpNegrito : SegoeWp, false, isItalic);
        }

        public byte[] GetFont(string faceName)
        {
            lock (Trava)
            {
                byte[] dados;
                if (!dadosPorFace.TryGetValue(faceName, out dados))
                {
                    if (faceName == SegoeWp)
                        dados = PdfSharp.WPFonts.FontDataHelper.SegoeWP;
                    else if (faceName == SegoeWpNegrito)
                        dados = PdfSharp.WPFonts.FontDataHelper.SegoeWPBold;
                    else
                        dados = File.ReadAllBytes(faceName);
                    dadosPorFace[faceName] = dados;
                }
                return dados;
            }
        }

        private string Achar(string base_, bool negrito, bool italico)
        {
            string[] sufixos;
            if (negrito && italico)
                sufixos = new[] { "-bolditalic", "-boldoblique", "bi", "z", " bold italic" };
            else if (negrito)
                sufixos = new[] { "-bold", "bd", "b", " bold" };
            else if (italico)
                sufixos = new[] { "-italic", "-oblique", "i", " italic" };
            else
                sufixos = new[] { "", "-regular", "-roman", " regular" };

            foreach (var sufixo in sufixos)
            {
                string arquivo;
                if (arquivosPorNome.TryGetValue(Normalizar(base_ + sufixo), out arquivo))
                    return arquivo;
            }
            return null;
        }

        /// <summary>
        /// A própria família, depois as de métricas parecidas que costumam estar instaladas.
        /// </summary>
        private static IEnumerable<string> Candidatos(string familia)
        {
            var nome = (familia ?? string.Empty).ToLowerInvariant();
            yield return nome;

            if (nome.Contains("courier") || nome.Contains("mono") || nome.Contains("consolas"))
            {
                foreach (var c in new[] { "cour", "liberationmono", "dejavusansmono", "freemono" })
                    yield return c;
            }
            else if (nome.Contains("times") || nome.Contains("serif") && !nome.Contains("sans") || nome.Contains("cambria") || nome.Contains("georgia") || nome.Contains("garamond"))
            {
                foreach (var c in new[] { "times", "liberationserif", "dejavuserif", "freeserif" })
                    yield return c;
            }
            else
            {
                foreach (var c in new[] { "arial", "liberationsans", "dejavusans", "freesans" })
                    yield return c;
            }
        }

        private static string Normalizar(string nome)
        {
            return nome.Replace(" ", string.Empty).Replace("_", string.Empty).ToLowerInvariant();
        }
    }
}
