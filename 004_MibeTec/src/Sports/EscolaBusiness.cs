/*
 * Wraps reads and writes of schools, stored as Cliente rows, in Retorno results. Each read method
 * calls EscolaRepositorio, maps entities to DTOs with AutoMapper where needed, and on any
 * exception logs through ErroBusiness and returns a failed Retorno with the translated
 * txtOcorreuErro term. InsertUpdateEscola writes through a Context supplied by the caller, such as
 * the transaction a Processo class opens, while ValidaDuplicidade opens a separate Context of its
 * own. CNPJ values are stored with '.', '-' and '/' removed, and insert, update and the duplicate
 * check all apply that same normalization.
 */
using MibeTec.Base;
using MibeTec.Erros;
using SydeRo;
using QualeMex.Clientes;
using QualeMex.Escolas;
using QualeMex.Global;
using QualeMex.Sports;
using WellaNix.Clientes;
using WellaNix.Global;
using WellaNix.Sports;
using ZenraVel.Retornos;
using BelreVik.Global;
using BelreVik.Sports;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Web;
using AutoMapper;


namespace MibeTec.Sports
{
    /// <summary>
    /// The two repositories are the only per-instance state, and no method changes them after
    /// construction.
    /// </summary>
    public class EscolaBusiness : BaseBusiness<EscolaDTO>
    {
        private readonly EscolaRepositorio _escolaRepositorio;
        private readonly EscolaContaBS2Repositorio _escolaContaRepositorio;


        /// <summary>
        /// Each EscolaBusiness instance creates its own pair of repositories.
        /// </summary>
        public EscolaBusiness()
        {
            _escolaRepositorio = new EscolaRepositorio();
            _escolaContaRepositorio = new EscolaContaBS2Repositorio();
        }

        
        /// <summary>
        /// Loads the school by Id and maps it to EscolaDTO, then copies the key from the BS2
        /// account record found under the same Id. IdUsuario and IdEmpresa are used only for error
        /// logging and the translated message.
        /// </summary>
        public Retorno<EscolaDTO> SelectEscolaPorId(int Id, int IdUsuario, int IdEmpresa)
        {
            Retorno<EscolaDTO> retorno = new Retorno<EscolaDTO>();
            try
            {
                Cliente escola = _escolaRepositorio.SelectEscolaPorId( Id);
                retorno.Data = Mapper.DynamicMap<EscolaDTO>(escola);

                // The account lookup passes the school Id as the client id; when the mapped
                // account is null, ChaveConta is left as the first mapping set it.
                ClienteContaBS2DTO conta =  Mapper.DynamicMap<ClienteContaBS2DTO>(_escolaContaRepositorio.SelectEscolaContaBS2PorIdCliente(Id));
                if (conta != null)
                {
                    retorno.Data.ChaveConta = conta.Chave;
                }
            }
            catch (Exception e)
            {
                ErroBusiness erroBusiness = new ErroBusiness();
                erroBusiness.IncluirErro(IdUsuario, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }
            return retorno;
        }

        /// <summary>
        /// Toggles the active state through the repository, and on success reuses the
        /// txtRegistroCadastrado term as the message. The error log entry is written with no user
        /// id, while the message is still translated for IdUsuario and IdEmpresa.
        /// </summary>
        public Retorno AtivarDesativar(int Id, int IdUsuario, int IdEmpresa)
        {
            Retorno retorno = new Retorno();
            try
            {

                _escolaRepositorio.AtivarDesativarEscola(Id);
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtRegistroCadastrado");
            }
            catch (Exception e)
            {
                ErroBusiness erroBusiness = new ErroBusiness();
                erroBusiness.IncluirErro(null, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }
            return retorno;
        }

        
        /// <summary>
        /// The company, the set of client ids and the search text are all applied inside the
        /// repository; Data stays unset when the query throws.
        /// </summary>
        public Retorno<List<EscolaDTO>> SelectEscola(int IdUsuario, int IdEmpresa,int[] IdCliente, string CampoBusca)
        {
            Retorno<List<EscolaDTO>> retorno = new Retorno<List<EscolaDTO>>();
            try
            {              

                retorno.Data = _escolaRepositorio.SelectEscola(IdEmpresa, IdCliente,  CampoBusca);
            }
            catch (Exception e)
            {
                ErroBusiness erroBusiness = new ErroBusiness();
                erroBusiness.IncluirErro(IdUsuario, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }
            return retorno;
        }
        
        /// <summary>
        /// Updates when Escola.Id is above 0 and inserts otherwise, always after a CNPJ duplicate
        /// check within the same company. Writes go through the caller's context, so they fall
        /// inside any transaction opened on it. On update Data keeps its default of 0; on insert it
        /// holds the new Id. Any exception, such as a null CNPJ or no row for a positive Id, yields
        /// txtOcorreuErro without a call to ErroBusiness.
        /// </summary>
        public Retorno<int> InsertUpdateEscola(Context contexto, EscolaDTO Escola)
        {
            Retorno<int> retorno = new Retorno<int>();
            try
            {
                // Loaded before the branch; only the update path uses it.
                Cliente escola = contexto.Cliente.FirstOrDefault(itemEscola => itemEscola.Id == Escola.Id);
            

                // The duplicate check strips ".", "-" and "/" from the CNPJ the same way it is
                // stored, so a formatted CNPJ such as "12.345.678/0001-90" matches the stored
                // "12345678000190".
                if (ValidaDuplicidade(Escola.CNPJ.Replace(".", "").Replace("-", "").Replace("/", ""), Escola.IdEmpresa, Escola.Id))
                {
                    retorno.Sucesso = false;
                    // Messages in this method are translated with user id 0, because no user id is
                    // passed in.
                    retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, Escola.IdEmpresa, "txtRegistroDuplicado");
                    return retorno;
                }
                if (Escola.Id > 0)
                {                    
                        // On update only Codigo, Nome, CNPJ and DataAtualizacao are copied;
                        // RazaoSocial and the other DTO fields are not written.
                        escola.Codigo = Escola.Codigo;
                        escola.Nome = Escola.Nome;
                        escola.CNPJ = Escola.CNPJ.Replace(".", "").Replace("-", "").Replace("/", "");
                        escola.DataAtualizacao = Convert.ToDateTime(DateTime.Now, System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
                        contexto.SaveChanges();
                        retorno.Sucesso = true;
                        retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, Escola.IdEmpresa, "txtRegistroCadastrado");
                    
                }
                else
                {
                    // InsertEntidade builds the row and the repository saves it on the caller's
                    // context; the generated Id becomes Data.
                    var escolaSave = _escolaRepositorio.Save(contexto, InsertEntidade(Escola));                   
                    retorno.Data = escolaSave.Id;                   
                    retorno.Sucesso = true;
                    retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, Escola.IdEmpresa, "txtRegistroCadastrado");
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, Escola.IdEmpresa, "txtOcorreuErro");
            }

            return retorno;
        }

        
        /// <summary>
        /// Builds a new active Cliente from the DTO, with the normalized CNPJ and the current local
        /// time as DataInclusao; it does not save it.
        /// </summary>
        private Cliente InsertEntidade(EscolaDTO Escola)
        {
            Cliente entidade = new Cliente
            {
                Codigo = Escola.Codigo,               
                Nome = Escola.Nome,
                RazaoSocial = Escola.RazaoSocial,
                CNPJ = Escola.CNPJ.Replace(".", "").Replace("-", "").Replace("/", ""),
                IdEmpresa = Escola.IdEmpresa
            };
            entidade.Ativo = true;
            entidade.DataInclusao = Convert.ToDateTime(DateTime.Now, System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
            return entidade;
        }

        
        /// <summary>
        /// Returns true when another Cliente in the same company already has this CNPJ. An id of 0
        /// means a new record, so every match counts; for an update with id 7, the row with Id 7 is
        /// dropped so a school keeping its own CNPJ is not flagged. Because it reads through its
        /// own Context, rows added to the caller's context but not yet saved are not seen.
        /// </summary>
        private bool ValidaDuplicidade(string cnpj, int? idEmpresa, int id)
        {
            bool duplicado = false;

            using (Context contexto = new Context())
            {
                var escola = contexto.Cliente.Where(w => w.CNPJ == cnpj && w.IdEmpresa == idEmpresa).ToList();
                if (id != 0)
                {
                    // This Id filter runs in memory on the list already loaded.
                    escola = escola.Where(w => w.Id != id).ToList();
                }

                if (escola.Count() > 0)
                {
                    duplicado = true;
                }
            }

            return duplicado;
        }
        /// <summary>
        /// Same pattern as SelectEscola, with caminhoImagem passed to the repository alongside the
        /// filters.
        /// </summary>
        public Retorno<List<EscolaImagemDTO>> SelectEscolaImagens(int IdUsuario, int IdEmpresa, int[] IdCliente, string CampoBusca, string caminhoImagem)
        {
            Retorno<List<EscolaImagemDTO>> retorno = new Retorno<List<EscolaImagemDTO>>();
            try
            {

                retorno.Data = _escolaRepositorio.SelectEscolaImagens(IdEmpresa, IdCliente, CampoBusca, caminhoImagem);
            }
            catch (Exception e)
            {
                ErroBusiness erroBusiness = new ErroBusiness();
                erroBusiness.IncluirErro(IdUsuario, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }
            return retorno;
        }
        /// <summary>
        /// Maps one workload record and wraps its single DiaSemana in the IdDiaSemana array, so
        /// DiaSemana 3 gives IdDiaSemana [3].
        /// </summary>
        public Retorno<EscolaCargaHorariaDTO> SelectEscolaCargaHorariaPorId(int Id, int IdUsuario, int IdEmpresa)
        {
            Retorno<EscolaCargaHorariaDTO> retorno = new Retorno<EscolaCargaHorariaDTO>();
            try
            {
                ClienteCargaHoraria ClienteCargaHoraria = _escolaRepositorio.SelectEscolaCargaHorariaPorId(Id);
                retorno.Data = Mapper.DynamicMap<EscolaCargaHorariaDTO>(ClienteCargaHoraria);
                retorno.Data.IdDiaSemana = new int[] { retorno.Data.DiaSemana };
            }
            catch (Exception e)
            {
                ErroBusiness erroBusiness = new ErroBusiness();
                erroBusiness.IncluirErro(IdUsuario, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }
            return retorno;
        }

        /// <summary>
        /// Id is the school's id here; the repository returns DTOs directly, so nothing is mapped
        /// in this method.
        /// </summary>
        public Retorno<List<EscolaCargaHorariaDTO>> SelectEscolaCargaHorariaPorEscola(int Id, int IdUsuario, int IdEmpresa)
        {
            Retorno<List<EscolaCargaHorariaDTO>> retorno = new Retorno<List<EscolaCargaHorariaDTO>>();
            try
            {
                retorno.Data = _escolaRepositorio.SelectEscolaCargaHorariaPorEscola(Id);
            }
            catch (Exception e)
            {
                ErroBusiness erroBusiness = new ErroBusiness();
                erroBusiness.IncluirErro(IdUsuario, e.StackTrace, e.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(IdUsuario, IdEmpresa, "txtOcorreuErro");
            }
            return retorno;
        }
    }
}
