/*
 * Saves a user's value for a MetaMatinal goal as an upsert on a Context supplied by the caller.
 * UpdateMetaMatinalUsuario looks the row up by id and edits its suggestion when found. Otherwise
 * it builds a new entity through InsertEntidade and saves it through
 * MetaMatinalUsuarioRepositorio.
 */
using MibeTec.Base;
using SydeRo;
using QualeMex.Metas;
using WellaNix.Metas;
using ZenraVel.Retornos;
using BelreVik.Metas;
using System;
using System.Globalization;
using System.Linq;

namespace MibeTec.Metas
{
    public class MetaMatinalUsuarioBusiness : BaseBusiness<MetaMatinalUsuarioDTO>
    {
        private readonly MetaMatinalUsuarioRepositorio _metaMatinalUsuarioRepositorio;

        public MetaMatinalUsuarioBusiness()
        {
            _metaMatinalUsuarioRepositorio = new MetaMatinalUsuarioRepositorio();
        }

        /// <summary>
        /// Both branches report the same success text, so the caller cannot tell an update from an
        /// insert. Data is never filled, so no id comes back. When no row matches, for example Id
        /// 0, a new row is created from IdMetaMatinal, Valor, Sugestao and DataReferencia, and the
        /// incoming Id is not used.
        /// </summary>
        public Retorno<int> UpdateMetaMatinalUsuario(Context context, MetaMatinalUsuarioDTO metaMatinalUsuario)
        {
            var retorno = new Retorno<int>();

            try
            {
                var metaUsuario = context.MetaMatinalUsuario.FirstOrDefault(w => w.Id == metaMatinalUsuario.Id);

                if (metaUsuario != null)
                {
                    // On update only the suggestion and timestamp change; Valor and DataReferencia
                    // in the DTO are ignored for an existing row.
                    metaUsuario.Sugestao = metaMatinalUsuario.Sugestao;
                    metaUsuario.DataAtualizacao = Convert.ToDateTime(DateTime.Now,
                                            CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
                    context.SaveChanges();
             
                    retorno.Sucesso = true;
                    retorno.Mensagem = "Meta alterada com sucesso!";
                }
                else
                {
                    var metaMatinalUsuarioEntidade = _metaMatinalUsuarioRepositorio.Save(context, InsertEntidade(metaMatinalUsuario));

                    if (metaMatinalUsuarioEntidade != null)
                    {
                        retorno.Sucesso = true;
                        retorno.Mensagem = "Meta alterada com sucesso!";
                    }
                    else
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = "Erro ao salvar meta";
                    }
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao salvar meta";
            }

            return retorno;
        }

        private MetaMatinalUsuario InsertEntidade(MetaMatinalUsuarioDTO metaMatinalUsuario)
        {
            var EntidadeBase = new MetaMatinalUsuario
            {
                IdMetaMatinal = metaMatinalUsuario.IdMetaMatinal,
                Valor = metaMatinalUsuario.Valor,
                Sugestao = metaMatinalUsuario.Sugestao,
                DataReferencia = metaMatinalUsuario.DataReferencia
            };

            EntidadeBase.Ativo = true;
            EntidadeBase.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
            return EntidadeBase;
        }
    }
}
