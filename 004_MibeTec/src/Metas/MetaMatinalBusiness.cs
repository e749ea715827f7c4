/*
 * Reads, creates and edits MetaMatinal goals for users and companies. Most read methods pass
 * straight through to MetaMatinalRepositorio and turn any exception into a failed Retorno with a
 * fixed message, leaving Data unset. Writes come in two forms. UpdateMetaMatinal edits only the
 * suggestion on a context owned by the caller, while InsertUpdateMetaMatinal opens its own Context
 * and either edits an existing row by id or builds a new entity through InsertEntidade and saves
 * it. AtivarDesativar leaves the change entirely to the repository.
 */
using MibeTec.Base;
using QualeMex.Metas;
using WellaNix.Metas;
using ZenraVel.Retornos;
using BelreVik.Metas;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using SydeRo;

namespace MibeTec.Metas
{
    public class MetaMatinalBusiness : BaseBusiness<MetaMatinalDTO>
    {
        /// <summary>
        /// Shared by every method. InsertUpdateMetaMatinal passes it its own context, while the
        /// read methods call it without a context.
        /// </summary>
        private readonly MetaMatinalRepositorio _metaMatinalRepositorio;
        public MetaMatinalBusiness()
        {
            _metaMatinalRepositorio = new MetaMatinalRepositorio();
        }

        /// <summary>
        /// Returns the per-user list in the app's format. On any exception Data stays unset and a
        /// generic message is returned.
        /// </summary>
        public Retorno<List<MetaMatinalAppDTO>> SelectMetaMatinalDetalhado(int IdUsuario, int IdEmpresa)
        {
            Retorno<List<MetaMatinalAppDTO>> retorno = new Retorno<List<MetaMatinalAppDTO>>();

            try
            {
                retorno.Data = _metaMatinalRepositorio.SelectMetaMatinalDetalhado(IdUsuario, IdEmpresa);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao retornar a lista de metas!";
            }

            return retorno;
        }

        /// <summary>
        /// Same pattern as SelectMetaMatinalDetalhado with the gerencial result shape. Both methods
        /// share the same error text, so a caller cannot tell from the message which query failed.
        /// </summary>
        public Retorno<List<MetaMatinalGerencialDTO>> SelectMetaMatinalGerencial(int IdUsuario, int IdEmpresa)
        {
            Retorno<List<MetaMatinalGerencialDTO>> retorno = new Retorno<List<MetaMatinalGerencialDTO>>();

            try
            {
                retorno.Data = _metaMatinalRepositorio.SelectMetaMatinalGerencial(IdUsuario, IdEmpresa);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao retornar a lista de metas!";
            }

            return retorno;
        }

        /// <summary>
        /// Changes only Sugestao and DataAtualizacao; other fields in the DTO are ignored.
        /// SaveChanges runs on the caller's context, so it writes at once unless the caller has
        /// opened a transaction on it. Data is never set and stays at its default, and an unknown
        /// id is reported as an error rather than inserted.
        /// </summary>
        public Retorno<int> UpdateMetaMatinal(Context context, MetaMatinalDTO metaMatinal)
        {
            var retorno = new Retorno<int>();

            try
            {
                var meta = context.MetaMatinal.FirstOrDefault(w => w.Id == metaMatinal.Id);

                if (meta != null)
                {
                    meta.Sugestao = metaMatinal.Sugestao;
                    meta.DataAtualizacao = Convert.ToDateTime(DateTime.Now,
                                            CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
                    context.SaveChanges();

                    retorno.Sucesso = true;
                    retorno.Mensagem = "Meta alterada com sucesso!";
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao salvar meta";
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao salvar meta";
            }

            return retorno;
        }

        /// <summary>
        /// Used only by the insert branch of InsertUpdateMetaMatinal. Ativo is forced to true
        /// whatever the DTO holds.
        /// </summary>
        private MetaMatinal InsertEntidade(MetaMatinalDTO metaMatinal)
        {
            var EntidadeBase = new MetaMatinal
            {
                IdProduto = metaMatinal.IdProduto,
                IdUsuario = metaMatinal.IdUsuario,
                Valor = metaMatinal.Valor,
                Sugestao = metaMatinal.Sugestao,
                Mes = metaMatinal.Mes,
                Ano = metaMatinal.Ano
            };

            EntidadeBase.Ativo = true;
            EntidadeBase.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
            return EntidadeBase;
        }

        /// <summary>
        /// Passes the user and product id arrays and the status flag unchanged to the repository
        /// and returns its DataSet. On failure Data is left unset.
        /// </summary>
        public Retorno<DataSet> SelectMetaMatinalCadastro(int IdEmpresa, int IdUsuario, int[] IdUsuarios, int[] IdProduto, bool Status)
        {
            var retorno = new Retorno<DataSet>();

            try
            {
                retorno.Data = _metaMatinalRepositorio.SelectMetaMatinalCadastro(IdEmpresa, IdUsuario, IdUsuarios, IdProduto, Status);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar meta!";
            }

            return retorno;
        }

        public Retorno<DataSet> SelectMetaMatinalExtrair(int IdEmpresa, int IdUsuario, int[] IdUsuarios, int[] IdProduto, bool Status)
        {
            var retorno = new Retorno<DataSet>();

            try
            {
                retorno.Data = _metaMatinalRepositorio.SelectMetaMatinalExtrair(IdEmpresa, IdUsuario, IdUsuarios, IdProduto, Status);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar meta!";
            }

            return retorno;
        }

        public Retorno<MetaMatinalDTO> SelectMetaMatinalPorId(int Id)
        {
            var retorno = new Retorno<MetaMatinalDTO>();

            try
            {
                retorno.Data = _metaMatinalRepositorio.SelectMetaMatinalPorId(Id);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar!";
            }

            return retorno;
        }

        /// <summary>
        /// Chooses update or insert by Id. For example, Id 12 loads row 12 and overwrites
        /// IdProduto, IdUsuario and Valor, leaving Sugestao, Mes and Ano as stored, while Id 0
        /// inserts a new row from every mapped field and returns its new id. The row is looked up
        /// before the branch, so an Id above zero with no matching row throws on the first
        /// assignment and comes back as the generic insert error.
        /// </summary>
        public Retorno<int> InsertUpdateMetaMatinal(MetaMatinalDTO metaMatinal)
        {
            Retorno<int> retorno = new Retorno<int>();

            using (Context context = new Context())
            {
                try
                {
                    var meta = context.MetaMatinal.FirstOrDefault(f => f.Id == metaMatinal.Id);

                    if (metaMatinal.Id > 0)
                    {
                        meta.IdProduto = metaMatinal.IdProduto;
                        meta.IdUsuario = metaMatinal.IdUsuario;
                        meta.Valor = metaMatinal.Valor;

                        meta.DataAtualizacao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
                        context.SaveChanges();

                        retorno.Sucesso = true;
                        retorno.Data = metaMatinal.Id;
                        retorno.Mensagem = "Meta alterada com sucesso!";
                    }
                    else
                    {
                        MetaMatinal novaMetaMatinal = _metaMatinalRepositorio.Save(context, InsertEntidade(metaMatinal));
                        retorno.Data = novaMetaMatinal.Id;
                        retorno.Sucesso = true;
                        retorno.Mensagem = "Meta incluída com sucesso!";
                    }
                }
                catch (Exception)
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Ocorreu um erro ao incluir a meta!";
                }
            }

            return retorno;
        }

        /// <summary>
        /// Success is reported whenever the repository call does not throw; the repository decides
        /// what the change does to the row.
        /// </summary>
        public Retorno AtivarDesativar(int Id)
        {
            Retorno retorno = new Retorno();

            try
            {
                _metaMatinalRepositorio.AtivarDesativar(Id);
                retorno.Mensagem = "Meta foi alterada com sucesso";
            }
            catch(Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao alterar a meta!";
            }

            return retorno;
        }
    }
}
