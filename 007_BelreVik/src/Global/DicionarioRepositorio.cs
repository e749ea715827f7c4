/*
 * Resolves the translation dictionary for a user or company. The language is the user's IdIdioma
 * when set, otherwise the company's, and the default-language paths read IdiomaPadrao from the app
 * settings. SelectDicionario returns every entry of the chosen language, while
 * RetornarTermoTraduzido looks up one term and falls back to the term itself.
 */
using SydeRo;
using WellaNix.Global;
using WellaNix.Usuarios;
using BelreVik.Base;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;

namespace BelreVik.Global
{
    public class DicionarioRepositorio : BaseRepositorio<Dicionario>
    {
        public List<Dicionario> SelectDicionario(int IdUsuario, int IdEmpresa)
        {
            // Stays empty when neither the user nor the company has a language.
            var lista = new List<Dicionario>();

            using (var contexto = new Context())
            {
                var Usuario = contexto.Usuarios.FirstOrDefault(w => w.Id == IdUsuario);

                if (Usuario != null)
                {
                    if (Usuario.IdIdioma.HasValue)
                    {
                        lista.AddRange(contexto.Dicionario.Where(w => w.IdIdioma == Usuario.IdIdioma.Value).ToList());
                    }
                    else
                    {
                        // A user without a language falls back to the company, the same as when no
                        // user is found below; e.g. such a user in a company whose IdIdioma is 2
                        // gets all entries with IdIdioma 2.
                        var Empresa = contexto.Empresas.FirstOrDefault(f => f.Id == IdEmpresa);

                        if (Empresa.IdIdioma.HasValue)
                        {
                            lista.AddRange(contexto.Dicionario.Where(w => w.IdIdioma == Empresa.IdIdioma.Value).ToList());
                        }
                    }
                }
                else
                {
                    var Empresa = contexto.Empresas.FirstOrDefault(f => f.Id == IdEmpresa);

                    if (Empresa.IdIdioma.HasValue)
                    {
                        lista.AddRange(contexto.Dicionario.Where(w => w.IdIdioma == Empresa.IdIdioma.Value).ToList());
                    }
                }

                return lista;
            }
        }

        public List<Dicionario> SelectDicionarioIdiomaPadrao()
        {
            var lista = new List<Dicionario>();

            using (var contexto = new Context())
            {
                // The setting is converted to an int before the query, so the filter compares
                // against a plain local value.
                var idiomaPadrao = Convert.ToInt32(ConfigurationManager.AppSettings["IdiomaPadrao"]);
                lista.AddRange(contexto.Dicionario.Where(w => w.IdIdioma == idiomaPadrao).ToList());

                return lista;
            }
        }

        public string RetornarTermoTraduzido(int idUsuario = 0, int idEmpresa = 0, string termo = "")
        {
            // Starts as the untranslated term, which is what comes back when no language applies,
            // e.g. a company that is found but has no IdIdioma.
            var retorno = termo;

            try
            {
                using (var contexto = new Context())
                {
                    var Usuario = contexto.Usuarios.FirstOrDefault(w => w.Id == idUsuario);

                    if (Usuario != null)
                    {
                        if (Usuario.IdIdioma.HasValue)
                        {
                            retorno = contexto.Dicionario.FirstOrDefault(w => w.IdIdioma == Usuario.IdIdioma.Value && w.Termo == termo).Traducao;
                        }
                        else
                        {
                            var Empresa = contexto.Empresas.FirstOrDefault(f => f.Id == idEmpresa);

                            if (Empresa.IdIdioma.HasValue)
                            {
                                retorno = contexto.Dicionario.FirstOrDefault(w => w.IdIdioma == Empresa.IdIdioma.Value && w.Termo == termo).Traducao;
                            }
                        }
                    }
                    else
                    {
                        // With no user, the company's language is used; with no company either,
                        // the configured default language is used.
                        var Empresa = contexto.Empresas.FirstOrDefault(f => f.Id == idEmpresa);

                        if (Empresa != null)
                        {
                            if (Empresa.IdIdioma.HasValue)
                            {
                                retorno = contexto.Dicionario.FirstOrDefault(w => w.IdIdioma == Empresa.IdIdioma.Value && w.Termo == termo).Traducao;
                            }
                        }
                        else
                        {
                            retorno = contexto.Dicionario.FirstOrDefault(w => w.IdIdioma == Convert.ToInt32(ConfigurationManager.AppSettings["IdiomaPadrao"]) && w.Termo == termo).Traducao;
                        }
                    }
                }
            }
            catch
            {
                // Any exception in the lookup ends here, such as no dictionary row for the term
                // making FirstOrDefault return null before Traducao is read, and the untranslated
                // term is returned.
                retorno = termo;
            }

            return retorno;
        }


    }
}
