/*
 * Directorate business layer: listing, toggling, inserting, updating and reading one record. Each
 * method wraps a single repository call, so a failure comes back as a Retorno with Sucesso false
 * instead of an exception. Inserts build an active entity through InsertEntidadeDiretoria and save
 * it on a Context the caller owns. ProcessoCargaDiretoria uses that path inside its load
 * transaction. InsertDiretoriaCadastro returns the exception's own message, while the other
 * methods return fixed text.
 */
using AutoMapper;
using MibeTec.Base;
using QualeMex.Global;
using WellaNix.Global;
using ZenraVel;
using ZenraVel.Retornos;
using BelreVik.Global;
using System;
using SydeRo;
using System.Data;

namespace MibeTec.Global
{
    public class DiretoriaBusiness : BaseBusiness<DiretoriaDTO>
    {
        private readonly DiretoriaRepositorio _diretoriaRepositorio;

        public DiretoriaBusiness()
        {
            _diretoriaRepositorio = new DiretoriaRepositorio();
        }

        /// <summary>
        /// Company, status and search text go to the repository as given, and its DataSet is
        /// returned untouched.
        /// </summary>
        public Retorno<DataSet> SelectCadastroDiretoria(int IdEmpresa, bool Status, string CampoBusca)
        {

            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                retorno.Data = _diretoriaRepositorio.SelectCadastroDiretoria(IdEmpresa, Status, CampoBusca);
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Diretoria!";
            }
            return retorno;
        }

        /// <summary>
        /// Only the id is passed. Whether the record becomes active or inactive is decided by the
        /// repository, and both outcomes get the same success message.
        /// </summary>
        public Retorno AtivarDesativarDiretoria(int idDiretoria)
        {
            Retorno retorno = new Retorno();
            try
            {
                _diretoriaRepositorio.AtivarDesativarDiretoria(idDiretoria);
                retorno.Mensagem = "O Diretoria foi alterado com sucesso";
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao alterar o Diretoria!";
            }
            return retorno;
        }
        
        /// <summary>
        /// On success Data holds the new Id. A null from Save gives a fixed message, while an
        /// exception gives ex.Message. The load process forwards that message to its own retorno.
        /// </summary>
        public Retorno<int> InsertDiretoriaCadastro(Context context, DiretoriaCadastroDTO Diretoria)
        {
            Retorno<int> retorno = new Retorno<int>();
            try
            {
                var DiretoriaSalvo = _diretoriaRepositorio.Save(context, InsertEntidadeDiretoria(Diretoria));

                if (DiretoriaSalvo != null)
                {
                    retorno.Data = DiretoriaSalvo.Id;
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao Salvar Diretoria";
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = ex.Message;
            }
            return retorno;
        }

        public Retorno AlterarDiretoria(DiretoriaCadastroDTO DiretoriaDTO)
        {
            Retorno retorno = new Retorno();
            try
            {
                _diretoriaRepositorio.AlterarDiretoria(DiretoriaDTO);
                retorno.Mensagem = "Diretoria alterado com sucesso!";
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao alterar Diretoria!";
            }
            return retorno;
        }

        /// <summary>
        /// Nome, Descricao, IdEmpresa and Codigo come from the DTO. The record is stored active,
        /// with DataInclusao set to the local clock time and DataAtualizacao null for a new row.
        /// </summary>
        private WellaNix.Global.Diretoria InsertEntidadeDiretoria(DiretoriaCadastroDTO Diretoria)
        {
            var Diretorias = new WellaNix.Global.Diretoria
            {
                Nome = Diretoria.Nome,
                Descricao = Diretoria.Descricao,
                IdEmpresa = Diretoria.IdEmpresa,
                Codigo = Diretoria.Codigo
            };

            Diretorias.Ativo = true;
            Diretorias.DataInclusao = Convert.ToDateTime(DateTime.Now, System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
            Diretorias.DataAtualizacao = null;
            return Diretorias;
        }



        /// <summary>
        /// AutoMapper's DynamicMap copies the repository entity onto a DiretoriaCadastroDTO by
        /// matching member names. Any exception, not only a missing record, produces the "not
        /// found" message.
        /// </summary>
        public Retorno<DiretoriaCadastroDTO> SelectDiretoria(int IdDiretoria)
        {
            Retorno<DiretoriaCadastroDTO> retorno = new Retorno<DiretoriaCadastroDTO>();
            try
            {
                var Diretoria = _diretoriaRepositorio.SelectDiretoria(IdDiretoria);

                retorno.Data = Mapper.DynamicMap<DiretoriaCadastroDTO>(Diretoria);
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Nenhum Diretoria encontrado!";
            }
            return retorno;
        }
    }
}
