/*
 * Reads and updates user records. Most methods run a named database command through the inherited
 * ExecuteDataTable or ExecuteNonQuery helpers and turn the resulting table into DTOs with
 * Geral.ToList; a few load and save Usuario entities through an Entity Framework Context instead.
 * Every command-based method first replaces the inherited ListaParametros list and then fills it,
 * so parameters from one call never carry into the next, although all calls on one instance share
 * that field. The login reads wrap their result in Retorno and attach the first row of
 * SelectTermos. The writes either open their own Context or save through one the caller passes in.
 */
using AutoMapper;
using Newtonsoft.Json;
using SydeRo;
using QualeMex.Global;
using QualeMex.Usuarios;
using WellaNix.Usuarios;
using ZenraVel.Funcoes;
using ZenraVel.Retornos;
using BelreVik.Base;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;

namespace BelreVik.Usuarios
{
    /// <summary>
    /// All queries here except SelectUsuario(int) and the writes go through the base class's
    /// command helpers and its ListaParametros field, rather than through the Usuario entity set
    /// that the base type is closed over.
    /// </summary>
    public class UsuarioRepositorio : BaseRepositorio<Usuario>
    {
        #region SELECT

        /// <summary>
        /// Returns a Retorno whose Data is the first row of SelectLogin for the given credentials.
        /// Sucesso and Mensagem are set here only on the two failure paths.
        /// </summary>
        public Retorno<SelectLoginDTO> SelectLogin(string login, string senha)
        {
            Retorno<SelectLoginDTO> retorno = new Retorno<SelectLoginDTO>();

            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter("@Login", login));
            ListaParametros.Add(new SqlParameter("@Senha", senha));

            var dtUsuario = ExecuteDataTable("SelectLogin", ListaParametros);

            // FirstOrDefault leaves Data null when no row matches, and the null check below
            // depends on that to reject the login before Data is dereferenced.
            retorno.Data = Geral.ToList<SelectLoginDTO>(dtUsuario).FirstOrDefault();

            if (retorno.Data == null)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Login ou senha inválidos!";
                return retorno;
            }

            //Valida o aceite dos termos de uso e política de privacidade
            if (retorno.Data.IdUsuario != 0 && retorno.Data.IdEmpresa == 42 && !Convert.ToBoolean(retorno.Data.AceiteTermos))
            {
                // This failure does not return early: Data stays filled and the terms are still
                // attached below. A caller therefore gets both the refusal and the terms record.
                retorno.Sucesso = false;
                retorno.Mensagem = "Os termos de uso e política de privacidade não foram aceitos!";
            }

            // SelectTermos takes no parameters and only its first row is kept. If it returns no
            // rows, Termos is null.
            var dtTermos = ExecuteDataTable("SelectTermos", new List<SqlParameter>());

            retorno.Data.Termos = Geral.ToList<TermosDTO>(dtTermos).FirstOrDefault();

            return retorno;
        }

        /// <summary>
        /// Loads the login DTO by id instead of by credentials. It has no credential or
        /// terms-acceptance checks, and it attaches the same SelectTermos row as SelectLogin.
        /// </summary>
        public Retorno<SelectLoginDTO> SelectLoginUsuario(int IdUsuario)
        {
            Retorno<SelectLoginDTO> retorno = new Retorno<SelectLoginDTO>();

            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));

            var dtUsuario = ExecuteDataTable("SelectLoginUsuario", ListaParametros);

            retorno.Data = Geral.ToList<SelectLoginDTO>(dtUsuario).FirstOrDefault();

            var dtTermos = ExecuteDataTable("SelectTermos", new List<SqlParameter>());

            retorno.Data.Termos = Geral.ToList<TermosDTO>(dtTermos).FirstOrDefault();

            return retorno;
        }

        /// <summary>
        /// Web login. A null Data returns a Retorno with no message set, while a row whose
        /// IdUsuario is 0 is treated as bad credentials. A real user also gets the list of linked
        /// client ids filled in.
        /// </summary>
        public Retorno<SelectLoginWebDTO> SelectLoginWeb(string login, string senha, string caminhoImagem)
        {
            Retorno<SelectLoginWebDTO> retorno = new Retorno<SelectLoginWebDTO>();

            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter("@Login", login));
            ListaParametros.Add(new SqlParameter("@Senha", senha));
            ListaParametros.Add(new SqlParameter("@CaminhoImagem", caminhoImagem));

            var dtUsuario = ExecuteDataTable("SelectLoginWeb", ListaParametros);

            retorno.Data = Geral.ToList<SelectLoginWebDTO>(dtUsuario).FirstOrDefault();

            // Everything below dereferences Data, so it runs only when SelectLoginWeb returned at
            // least one row.
            if(retorno.Data != null)
            {
                //Valida o aceite dos termos de uso e política de privacidade
                if (retorno.Data.IdUsuario != 0)
                {
                    // This is the same rule as in SelectLogin: IdEmpresa 42 with AceiteTermos
                    // false or null fails the login but keeps Data and still loads the terms.
                    if (retorno.Data.IdEmpresa == 42 && !Convert.ToBoolean(retorno.Data.AceiteTermos))
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = "Os termos de uso e política de privacidade não foram aceitos!";
                    }
                }

                //Clientes que o usuario está vinculado
                if (retorno.Data.IdUsuario != 0)
                {
                    // The parameter list is replaced rather than extended, so @Login, @Senha and
                    // @CaminhoImagem from the login call are not sent to
                    // SelectUsuarioClienteAgenda's sibling command SelectUsuarioCliente.
                    ListaParametros = new List<SqlParameter>();
                    ListaParametros.Add(new SqlParameter("@IdUsuario", retorno.Data.IdUsuario));
                    ListaParametros.Add(new SqlParameter("@Data", null));

                    // For any IdTipoCargo other than 305, IdCliente holds every IdCliente returned
                    // by SelectUsuarioCliente, in row order; no rows gives an empty array.
                    if(retorno.Data.IdTipoCargo != 305)
                    {
                        var dtClientes = ExecuteDataTable("SelectUsuarioCliente", ListaParametros);

                        retorno.Data.IdCliente = Geral.ToList<UsuarioClienteDTO>(dtClientes).Select(s => s.IdCliente).ToArray();
                    }
                    else
                    {
                        // For IdTipoCargo 305 the array is {0}. SelectCadastroUsuarioPorCliente
                        // sends a null @Cliente when the first element is 0, so an array like this
                        // reaches that command as null.
                        retorno.Data.IdCliente = new int[1];
                    }
                }
                else
                {
                    // Reached when a row came back but its IdUsuario is 0. Data is still filled
                    // and still gets the terms below.
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Login ou senha inválidos!";
                }

                var dtTermos = ExecuteDataTable("SelectTermos", new List<SqlParameter>());

                retorno.Data.Termos = Geral.ToList<TermosDTO>(dtTermos).FirstOrDefault();
            }

            return retorno;
        }

        /// <summary>
        /// Returns the first SelectUsuario row for the id, or null when there is none.
        /// </summary>
        public UsuarioDTO SelectUsuario(int idUsuario, string caminhoImagem)
        {
            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter("@IdUsuario", idUsuario));
            // Both null and empty caminhoImagem are sent as "", so @CaminhoImagem always has a
            // string value. Other methods in this class pass caminhoImagem unchanged.
            ListaParametros.Add(new SqlParameter("@CaminhoImagem", (String.IsNullOrEmpty(caminhoImagem)) ? "" : caminhoImagem));

            var dtUsuario = ExecuteDataTable("SelectUsuario", ListaParametros);

            return Geral.ToList<UsuarioDTO>(dtUsuario).FirstOrDefault(); ;
        }

        public UsuarioPorIdDTO SelectUsuarioPorId(int idUsuario, int idEmpresa)
        {
            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter("@IdUsuario", idUsuario));
            ListaParametros.Add(new SqlParameter("@IdEmpresa", idEmpresa));

            var dtUsuario = ExecuteDataTable("SelectUsuarioPorId", ListaParametros);

            return Geral.ToList<UsuarioPorIdDTO>(dtUsuario).FirstOrDefault(); ;
        }

        /// <summary>
        /// Wraps the single SelectUsuarioDetalhado table in a new DataSet named "table", for
        /// callers that expect a DataSet rather than a list.
        /// </summary>
        public DataSet SelectUsuarioDetalhado(int idUsuario)
        {
            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter("@IdUsuario", idUsuario));

            DataTable dtProduto = ExecuteDataTable("SelectUsuarioDetalhado", ListaParametros);

            DataSet ds = new DataSet("table");

            ds.Tables.Add(dtProduto);

            return ds;
        }

        /// <summary>
        /// Returns every row of SelectTodosUsuario for the company as UsuarioDTO. An empty table
        /// gives an empty list.
        /// </summary>
        public List<UsuarioDTO> SelectTodosUsuario(int IdEmpresa)
        {
            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));

            var dtUsuarioEmpresa = ExecuteDataTable("SelectTodosUsuario", ListaParametros);

            return Geral.ToList<UsuarioDTO>(dtUsuarioEmpresa);
        }

        public List<UsuarioDTO> SelectTodosUsuarioPorIdCliente(int IdEmpresa, int[] IdCliente)
        {
            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            // A null id array is sent as a null value. Otherwise Geral.ConvertIntArrayToString
            // turns the ids into the single string the command receives.
            ListaParametros.Add(new SqlParameter("@IdCliente", IdCliente == null ? null : Geral.ConvertIntArrayToString(IdCliente)));

            var dtUsuarioEmpresa = ExecuteDataTable("SelectTodosUsuarioPorIdCliente", ListaParametros);

            return Geral.ToList<UsuarioDTO>(dtUsuarioEmpresa);
        }

        public List<LocalizacaoUsuarioDTO> SelectLocalizacaoUsuario(int idUsuario, DateTime DataAtualizacao, string caminhoImagem)
        {
            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter("@IdUsuario", idUsuario));
            ListaParametros.Add(new SqlParameter("@DataAtualizacao", DataAtualizacao));
            ListaParametros.Add(new SqlParameter("@CaminhoImagem", caminhoImagem));

            // The command read here is SelectLocalizacaoUsuarioTeste. The flat result holds one
            // row per location record, so each user can appear many times.
            var dtLocalizacaoUsuario = ExecuteDataTable("SelectLocalizacaoUsuarioTeste", ListaParametros);

            var retorno = Geral.ToList<RetornoLocalizacaoUsuarioDTO>(dtLocalizacaoUsuario);

            List<LocalizacaoUsuarioDTO> newUsuarios = new List<LocalizacaoUsuarioDTO>();
            // Deduplication groups by the Usuario name and keeps the first row of each group. Two
            // different ids with the same name collapse into one entry, while the loop below still
            // gathers rows by IdUsuario.
            newUsuarios = retorno.Select(s => new LocalizacaoUsuarioDTO
            {
                IdUsuario = s.IdUsuario,
                Usuario = s.Usuario,
                Cargo = s.Cargo,
                Cor = s.Cor,
                Imagem = s.Imagem,
                DataAtualizacao = DateTime.Now
            }).GroupBy(g => g.Usuario).Select(s => s.First()).ToList();

            foreach (var usuario in newUsuarios)
            {
                // Latest timestamp for the user. For example, rows at 10:00 and 11:30 for
                // IdUsuario 5 give Data 11:30. Max is never called on an empty sequence here,
                // because every entry came from at least one row.
                usuario.Data = retorno.Where(w => w.IdUsuario == usuario.IdUsuario).Max(m => m.Data);
                // Every location row of the user becomes a detail, in the order the command
                // returned them. They are not deduplicated, so the two rows above give two
                // details.
                usuario.ListaLocalizacaoUsuarioDetalhe = retorno.Where(w => w.IdUsuario == usuario.IdUsuario).Select(s => new LocalizacaoUsuarioDetalheDTO()
                {
                    IdUsuario = s.IdUsuario,
                    Usuario = s.Usuario,
                    Latitude = s.Latitude,
                    Longitude = s.Longitude,
                    StatusRede = s.StatusRede,
                    StatusBateria = s.StatusBateria,
                    Data = s.Data,
                    Cliente = s.Cliente,
                    Cor = s.Cor,
                    TipoFuncionalidade = s.TipoFuncionalidade,
                    TipoLocalizacao = s.TipoLocalizacao,
                    ImeiPrimario = s.ImeiPrimario,
                    ImeiSecundario = s.ImeiSecundario,
                    NomeEquipamento = s.NomeEquipamento,
                    Imagem = s.Imagem,
                    Precisao = s.Precisao,
                    Velocidade = s.Velocidade
                }).ToList();
            }

            return newUsuarios;
        }

        /// <summary>
        /// Looks up a user by company and code and returns the first match, or null when nothing
        /// matches.
        /// </summary>
        public UsuarioDTO SelectUsuarioPorCodigo(int IdEmpresa, string Codigo)
        {
            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@Codigo", Codigo));

            var dtUsuarioEmpresa = ExecuteDataTable("SelectUsuarioPorCodigo", ListaParametros);

            return Geral.ToList<UsuarioDTO>(dtUsuarioEmpresa).FirstOrDefault();
        }

        public string SelectUsuarioEmpresa(int IdEmpresa)
        {
            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));

            var dtUsuarioEmpresa = ExecuteDataTable("SelectUsuarioEmpresa", ListaParametros);

            // Newtonsoft serializes a DataTable as a JSON array with one object per row, keyed by
            // column name. An empty table therefore yields "[]".
            return JsonConvert.SerializeObject(dtUsuarioEmpresa);
        }

        /// <summary>
        /// Returns all SelectUsuarioPorEmpresa rows for the company and user pair as UsuarioDTO.
        /// </summary>
        public List<UsuarioDTO> SelectUsuarioPorEmpresa(int IdEmpresa, int IdUsuario)
        {
            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));

            var dtUsuarioEmpresa = ExecuteDataTable("SelectUsuarioPorEmpresa", ListaParametros);

            return Geral.ToList<UsuarioDTO>(dtUsuarioEmpresa);
        }

        /// <summary>
        /// Returns the SelectSubordinados rows for the given superior id, with caminhoImagem passed
        /// to the command unchanged.
        /// </summary>
        public List<SelectSubordinadoDTO> SelectSubordinados(int idSuperior, string caminhoImagem)
        {
            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter("@IdSuperior", idSuperior));
            ListaParametros.Add(new SqlParameter("@CaminhoImagem", caminhoImagem));

            var dtSubordinado = ExecuteDataTable("SelectSubordinados", ListaParametros);

            return Geral.ToList<SelectSubordinadoDTO>(dtSubordinado);
        }

        /// <summary>
        /// The date goes to the command as the string the caller gives; it is not parsed or checked
        /// here.
        /// </summary>
        public List<UsuarioClienteAgendaDTO> SelectUsuarioClienteAgenda(int idUsuario, string Data)
        {
            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter("@IdUsuario", idUsuario));
            ListaParametros.Add(new SqlParameter("@Data", Data));

            var dtUsuario = ExecuteDataTable("SelectUsuarioClienteAgenda", ListaParametros);

            return Geral.ToList<UsuarioClienteAgendaDTO>(dtUsuario);
        }

        /// <summary>
        /// Turns the flat hierarchy rows into one SelectUsuarioEstruturaDTO per distinct IdDiretor.
        /// Each DTO holds five parallel lists that link one level to the next.
        /// </summary>
        public List<SelectUsuarioEstruturaDTO> SelectUsuarioEstrutura(int idUsuario)
        {
            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter("@IdUsuario", idUsuario));

            var dtEstrutura = ExecuteDataTable("SelectUsuarioEstrutura", ListaParametros);

            var result = Geral.ToList<RetornoSelectUsuarioEstruturaDTO>(dtEstrutura);

            List<SelectUsuarioEstruturaDTO> ltResult = new List<SelectUsuarioEstruturaDTO>();

            // Each list below has exactly one entry per row in the group, with no deduplication.
            // For example, director 1 with three rows produces three UsuarioDiretorDTO entries,
            // all with IdDiretor 1, and three entries in each of the other lists.
            foreach (var usuario in result.GroupBy(g => g.IdDiretor))
            {
                List<UsuarioDiretorDTO> ltDiretor = new List<UsuarioDiretorDTO>();
                ltDiretor = usuario.Select(s => new UsuarioDiretorDTO
                {
                    IdDiretor = s.IdDiretor
                }).ToList();

                List<UsuarioGerenteRegionalDTO> ltRegional = new List<UsuarioGerenteRegionalDTO>();
                // Each level keeps its parent's id beside its own: regional to director, filial to
                // regional, supervisor to filial and promotor to supervisor. This lets a caller
                // rebuild the tree from the lists.
                ltRegional = usuario.Select(s => new UsuarioGerenteRegionalDTO
                {
                    IdDiretor = s.IdDiretor,
                    IdGerenteRegional = s.IdGerenteRegional
                }).ToList();

                List<UsuarioGerenteFilialDTO> ltFilial = new List<UsuarioGerenteFilialDTO>();
                ltFilial = usuario.Select(s => new UsuarioGerenteFilialDTO
                {
                    IdGerenteRegional = s.IdGerenteRegional,
                    IdGerenteFilial = s.IdGerenteFilial
                }).ToList();

                List<UsuarioSupervisorDTO> ltSupervisor = new List<UsuarioSupervisorDTO>();
                ltSupervisor = usuario.Select(s => new UsuarioSupervisorDTO
                {
                    IdGerenteFilial = s.IdGerenteFilial,
                    IdSupervisor = s.IdSupervisor
                }).ToList();

                List<UsuarioPromotorDTO> ltPromotor = new List<UsuarioPromotorDTO>();
                ltPromotor = usuario.Select(s => new UsuarioPromotorDTO
                {
                    IdSupervisor = s.IdSupervisor,
                    IdPromotor = s.IdPromotor
                }).ToList();

                ltResult.Add(new SelectUsuarioEstruturaDTO()
                {
                    ListaUsuarioDiretor = ltDiretor,
                    ListaUsuarioGerenteRegional = ltRegional,
                    ListaUsuarioGerenteFilial = ltFilial,
                    ListaUsuarioSupervisor = ltSupervisor,
                    ListaUsuarioPromotor = ltPromotor
                });
            }

            return ltResult;
        }

        /// <summary>
        /// Combines two reads: the header row of SelectIndicadoresUsuarioLogado and the rows of
        /// SelectIndicadoresUsuarioLogadoDetalhado, stored as the header's detail list.
        /// </summary>
        public IndicadoresUsuarioLogadoDTO SelectIndicadoresUsuarioLogado(int idUsuario, string caminhoImagem)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdUsuario", idUsuario));
            ListaParametros.Add(new SqlParameter("@CaminhoImagem", caminhoImagem));

            var dtUsuario = ExecuteDataTable("SelectIndicadoresUsuarioLogado", ListaParametros);
            // Only the first header row is used.
            var resultusuario = Geral.ToList<IndicadoresUsuarioLogadoDTO>(dtUsuario).FirstOrDefault();

            //Detalhe

            ListaParametros = new List<SqlParameter>();
            // The detail command takes only @IdUsuario, so the list is rebuilt without
            // @CaminhoImagem.
            ListaParametros.Add(new SqlParameter("@IdUsuario", idUsuario));

            var dtDetalhe = ExecuteDataTable("SelectIndicadoresUsuarioLogadoDetalhado", ListaParametros);

            resultusuario.ListaIndicadoresDetalheUsuarioLogado = Geral.ToList<IndicadoresDetalheUsuarioLogadoDTO>(dtDetalhe);

            return resultusuario;
        }

        /// <summary>
        /// Entity Framework read of an active user. Addresses are eagerly loaded only when the
        /// user's first address link points back to the user. It returns null when no active user
        /// has the id.
        /// </summary>
        public Usuario SelectUsuario(int IdUsuario)
        {
            using (Context db = new Context())
            {
                // This first load has no Include, so the result carries no address data unless the
                // query below replaces it.
                var consulta = db.Usuarios.Where(w => w.Id == IdUsuario && w.Ativo == true).ToList();

                // The address check is a separate count query. When it finds a match, the user is
                // loaded again with ListaUsuarioEndereco and each link's Endereco included.
                if (db.Usuarios.Include("ListaUsuarioEndereco").Where(w => w.Id == IdUsuario && w.ListaUsuarioEndereco.FirstOrDefault().IdUsuario == IdUsuario && w.Ativo == true).Count() > 0)
                {
                    consulta = db.Usuarios.Include("ListaUsuarioEndereco.Endereco").Where(w => w.Id == IdUsuario && w.ListaUsuarioEndereco.FirstOrDefault().IdUsuario == IdUsuario && w.Ativo == true).ToList();
                }

                // Both queries filter on the id, so at most one entity is expected, and
                // FirstOrDefault turns an empty list into null.
                return consulta.FirstOrDefault();
            }
        }

        /// <summary>
        /// Rebuilds one UsuarioCadastroDTO from SelectUsuarioUpdate. The command returns one row
        /// per combination of structure and address data, so scalar fields come from the first row
        /// and each optional id from the first row that has it.
        /// </summary>
        public UsuarioCadastroDTO SelectUsuarioUpdate(int IdUsuario, string caminhoImagem)
        {
            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@CaminhoImagem", caminhoImagem));

            var dtUsuario = ExecuteDataTable("SelectUsuarioUpdate", ListaParametros);

            var result = Geral.ToList<RetornoSelectUsuarioUpdateDTO>(dtUsuario);

            UsuarioCadastroDTO usuario = new UsuarioCadastroDTO();

            // Grouping by Id and taking the first of the first group picks the first returned
            // row's values for every copied field.
            usuario = result.Select(s => new UsuarioCadastroDTO
            {
                Id = s.Id,
                Codigo = s.Codigo,
                Nome = s.Nome,
                CPF = s.CPF,
                Login = s.Login,
                Senha = s.Senha,
                Imagem = s.Imagem,
                IdEmpresa = s.IdEmpresa,
                IdDiaSemanaRodizio = s.IdDiaSemanaRodizio,
                Celular = s.Celular,
                Ferista = s.Ferista,
                DataAdmissao = s.DataAdmissao,
                PIS = s.PIS,
                CarteiraTrabalho = s.CarteiraTrabalho,
                IdClienteAtual = s.IdClienteAtual,
                Cliente = s.Cliente,
                UFCliente = s.UFCliente,
                IdEstadoCliente = s.IdEstadoCliente,
                HoraEntradaSegunda = s.HoraEntradaSegunda,
                HoraSaidaSegunda = s.HoraSaidaSegunda,
                HoraEntradaTerca = s.HoraEntradaTerca,
                HoraSaidaTerca = s.HoraSaidaTerca,
                HoraEntradaQuarta = s.HoraEntradaQuarta,
                HoraSaidaQuarta = s.HoraSaidaQuarta,
                HoraEntradaQuinta = s.HoraEntradaQuinta,
                HoraSaidaQuinta = s.HoraSaidaQuinta,
                HoraEntradaSexta = s.HoraEntradaSexta,
                HoraSaidaSexta = s.HoraSaidaSexta,
                HoraEntradaSabado = s.HoraEntradaSabado,
                HoraSaidaSabado = s.HoraSaidaSabado,
                HoraEntradaDomingo = s.HoraEntradaDomingo,
                HoraSaidaDomingo = s.HoraSaidaDomingo
            }).GroupBy(g => g.Id).Select(s => s.First()).FirstOrDefault();

            // For each nullable id, the first non-null value across all rows wins, and 0 is used
            // when none has one. For example, IdDiretoria values null, 7, 9 give 7, and all null
            // gives 0.
            usuario.IdDiretoria = result.Where(w => w.IdDiretoria.HasValue).Select(s => s.IdDiretoria.Value).FirstOrDefault();
            usuario.IdRegional = result.Where(w => w.IdRegional.HasValue).Select(s => s.IdRegional.Value).FirstOrDefault();
            usuario.IdFilial = result.Where(w => w.IdFilial.HasValue).Select(s => s.IdFilial.Value).FirstOrDefault();
            usuario.IdCanal = result.Where(w => w.IdCanal.HasValue).Select(s => s.IdCanal.Value).FirstOrDefault();
            usuario.IdCargo = result.Where(w => w.IdCargo.HasValue).Select(s => s.IdCargo.Value).FirstOrDefault();
            usuario.IdSuperior = result.Where(w => w.IdSuperior.HasValue).Select(s => s.IdSuperior.Value).FirstOrDefault();

            // The guard counts distinct addresses, grouped by Logradouro, among rows that have an
            // IdEndereco. The assignment runs only when at least one such row exists.
            if (result.Where(w => w.IdEndereco.HasValue).Select(s => new EnderecoDTO
            {
                Logradouro = s.Logradouro,
                Numero = s.Numero,
                Complemento = s.Complemento,
                Bairro = s.Bairro,
                CEP = s.CEP,
                Cidade = s.Cidade,
                UF = s.UF,
                Latitude = s.Latitude,
                Longitude = s.Longitude
            }).GroupBy(g => g.Logradouro).Select(s => s.First()).Count() > 0)
            {
                // Endereco is the first returned row's address, including its IdEndereco. Later
                // rows with a different Logradouro are dropped.
                usuario.Endereco = result.Select(s => new EnderecoDTO
                {
                    Id = s.IdEndereco.Value,
                    Logradouro = s.Logradouro,
                    Numero = s.Numero,
                    Complemento = s.Complemento,
                    Bairro = s.Bairro,
                    CEP = s.CEP,
                    Cidade = s.Cidade,
                    UF = s.UF,
                    Latitude = s.Latitude,
                    Longitude = s.Longitude
                }).GroupBy(g => g.Logradouro).Select(s => s.First()).FirstOrDefault();
            }

            return usuario;
        }

        /// <summary>
        /// Export variant. It sends the same four filters as SelectCadastroUsuario but runs
        /// SelectExtrairUsuarios and returns the table inside a DataSet named "table".
        /// </summary>
        public DataSet SelectExtrairUsuarios(int IdEmpresa, int IdUsuario, bool Status, string CampoBusca)
        {
            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@Status", Status));
            ListaParametros.Add(new SqlParameter("@CampoBusca", CampoBusca));

            DataTable dtUsuario = ExecuteDataTable("SelectExtrairUsuarios", ListaParametros);

            DataSet ds = new DataSet("table");

            ds.Tables.Add(dtUsuario);

            return ds;
        }

        /// <summary>
        /// Listing for the user registration screen, filtered by company, requesting user, active
        /// status and a free-text search string, and returned as a DataSet named "table".
        /// </summary>
        public DataSet SelectCadastroUsuario(int IdEmpresa, int IdUsuario, bool Status, string CampoBusca)
        {
            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@Status", Status));
            ListaParametros.Add(new SqlParameter("@CampoBusca", CampoBusca));

            DataTable dtUsuario = ExecuteDataTable("SelectCadastroUsuario", ListaParametros);

            DataSet ds = new DataSet("table");

            ds.Tables.Add(dtUsuario);

            return ds;
        }

        public DataSet SelectCadastroUsuarioPorCliente(int IdEmpresa, int IdUsuario, bool Status, string CampoBusca, int[] Cliente)
        {
            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@Status", Status));
            ListaParametros.Add(new SqlParameter("@CampoBusca", CampoBusca));
            // @Cliente is null when the array is null or its first element is 0. For example, {0,
            // 5} sends null, while {3, 5} sends the string from Geral.ConvertIntArrayToString.
            // Only the first element is checked for 0.
            ListaParametros.Add(new SqlParameter("@Cliente", Cliente == null ? null : (Cliente[0] == 0 ? null : Geral.ConvertIntArrayToString(Cliente))));

            DataTable dtUsuario = ExecuteDataTable("SelectCadastroUsuarioPorCliente", ListaParametros);

            DataSet ds = new DataSet("table");

            ds.Tables.Add(dtUsuario);

            return ds;
        }

        #endregion SELECT

        #region INSERT E UPDATE

        /// <summary>
        /// Flips Ativo and stamps DataAtualizacao. DataDesativado records when the user was
        /// switched off and is cleared on reactivation. For example, an active user becomes
        /// inactive with DataDesativado set to now, and a second call restores Ativo and sets
        /// DataDesativado to null.
        /// </summary>
        public void AtivarDesativarUsuario(int idUsuario)
        {
            using (Context db = new Context())
            {
                Usuario usuario = db.Usuarios.FirstOrDefault(f => f.Id == idUsuario);
                usuario.Ativo = !usuario.Ativo;
                usuario.DataAtualizacao = DateTime.Now;
                if (!usuario.Ativo)
                {
                    usuario.DataDesativado = DateTime.Now;
                }
                else
                {
                    usuario.DataDesativado = null;
                }

                db.SaveChanges();
            }
        }

        /// <summary>
        /// Sets the user's IdIdioma and stamps DataAtualizacao, saving in a Context owned by this
        /// call.
        /// </summary>
        public void SelecionaIdioma(int idUsuario, int idIdioma)
        {
            using (Context db = new Context())
            {
                Usuario usuario = db.Usuarios.FirstOrDefault(f => f.Id == idUsuario);
                usuario.IdIdioma = idIdioma;
                usuario.DataAtualizacao = DateTime.Now;

                db.SaveChanges();
            }
        }

        /// <summary>
        /// Overwrites the registration fields of an existing user in the Context the caller
        /// supplies and saves it there. The change therefore joins the caller's unit of work, and
        /// the caller keeps ownership of the Context.
        /// </summary>
        public void AlterarUsuario(Context contexto, UsuarioCadastroDTO usuarioDTO)
        {
            Usuario usuario = contexto.Usuarios.FirstOrDefault(f => f.Id == usuarioDTO.Id);

            usuario.Codigo = usuarioDTO.Codigo;
            usuario.Nome = usuarioDTO.Nome;

            // Descricao is the only field that keeps its stored value when the DTO leaves it null
            // or empty. Every other assigned field is copied as given, nulls included.
            if (!string.IsNullOrEmpty(usuarioDTO.Descricao))
            {
                usuario.Descricao = usuarioDTO.Descricao;
            }

            usuario.CPF = usuarioDTO.CPF;
            usuario.Login = usuarioDTO.Login;
            usuario.Senha = usuarioDTO.Senha;
            usuario.IdEmpresa = usuarioDTO.IdEmpresa;
            usuario.IdDiaSemanaRodizio = usuarioDTO.IdDiaSemanaRodizio;
            usuario.Ferista = usuarioDTO.Ferista;
            usuario.Celular = usuarioDTO.Celular;
            usuario.PIS = usuarioDTO.PIS;
            usuario.DataAdmissao = usuarioDTO.DataAdmissao;
            // The value is already a DateTime, so the pt-br format provider does not alter it; the
            // result is the current local time.
            usuario.DataAtualizacao = Convert.ToDateTime(DateTime.Now, System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
            usuario.CarteiraTrabalho = usuarioDTO.CarteiraTrabalho;

            // This saves every pending change tracked by the caller's Context, not only this
            // user's.
            contexto.SaveChanges();
        }

        /// <summary>
        /// Returns the SelectUsuarioChat rows for the company and user as UsuarioChatDTO, passing
        /// caminhoImagem unchanged.
        /// </summary>
        public List<UsuarioChatDTO> SelectUsuarioChat(int idEmpresa, int idUsuario, string caminhoImagem)
        {
            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter("@IdEmpresa", idEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuario", idUsuario));
            ListaParametros.Add(new SqlParameter("@CaminhoImagem", caminhoImagem));

            var dtUsuario = ExecuteDataTable("SelectUsuarioChat", ListaParametros);

            return Geral.ToList<UsuarioChatDTO>(dtUsuario); ;
        }

        /// <summary>
        /// Runs UpdateLatLongUsuarios with no parameters. The empty list is still stored in
        /// ListaParametros, so the shared field is reset here as well.
        /// </summary>
        public void AtualizarLatLongUsuarioRobo()
        {
            ListaParametros = new List<SqlParameter>();
            ExecuteNonQuery("UpdateLatLongUsuarios", ListaParametros);
        }

        /// <summary>
        /// Returns the SelectUsuarioEnderecoLatLong rows for the user, mapped to EnderecoDTO.
        /// </summary>
        public List<EnderecoDTO> SelectUsuarioEnderecoLatLong(int IdUsuario)
        {
            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));

            var dtEndereco = ExecuteDataTable("SelectUsuarioEnderecoLatLong", ListaParametros);

            return Geral.ToList<EnderecoDTO>(dtEndereco);
        }

        /// <summary>
        /// Changes the password after two checks in a fixed order. A wrong old password is reported
        /// first, even when the new password also equals the old one. Sucesso is set only on
        /// failure.
        /// </summary>
        public Retorno AlterarSenhaUsuario(int IdUsuario, string SenhaAntiga, string SenhaNova)
        {
            Retorno retorno = new Retorno();

            try
            {
                // The Context is opened inside the try, so any exception from the query or from
                // SaveChanges ends in the generic error message below.
                using (Context db = new Context())
                {
                    Usuario usuario = db.Usuarios.FirstOrDefault(f => f.Id == IdUsuario);

                    // The stored value and the input are compared as plain strings with ordinal
                    // equality, so case and surrounding spaces matter.
                    if (usuario.Senha == SenhaAntiga)
                    {
                        if (usuario.Senha != SenhaNova)
                        {
                            usuario.Senha = SenhaNova;
                            usuario.DataAtualizacao = DateTime.Now;

                            db.SaveChanges();

                            retorno.Mensagem = "Senha alterada com sucesso!";
                        }
                        else
                        {
                            retorno.Sucesso = false;
                            retorno.Mensagem = "A nova senha não pode ser igual a antiga!";
                        }
                    }
                    else
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = "A senha antiga está incorreta!";
                    }
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao alterar a senha!";
            }

            return retorno;
        }

        /// <summary>
        /// Resetar a senha do usuáro colocando a senha igual ao CPF
        /// </summary>
        /// <param name="IdUsuario">Id do usuário</param>
        /// <returns>Retorna retorno</returns>
        public Retorno ResetarSenha(int IdUsuario)
        {
            // Looks the user up by id only, without checking Ativo, so an inactive user's password
            // is reset too.
            Retorno retorno = new Retorno();

            try
            {
                using (Context db = new Context())
                {
                    // A missing id gives null and the "Nenhum usuário encontrado" result instead
                    // of an exception.
                    Usuario usuario = db.Usuarios.Where(f => f.Id == IdUsuario).FirstOrDefault();

                    if (usuario != null)
                    {                        
                        // The password becomes the stored CPF string exactly as saved, formatting
                        // included. If CPF is null, the password becomes null.
                        usuario.Senha = usuario.CPF;
                        usuario.DataAtualizacao = DateTime.Now;

                        db.SaveChanges();

                        retorno.Mensagem = "Senha alterada com sucesso!";
                    }
                    else
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = "Nenhum usuário encontrado";
                    }
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao alterar a senha!";
            }

            return retorno;
        }

        /// <summary>
        /// Resetar a senha do usuáro colocando a senha igual ao CPF
        /// </summary>
        /// <param name="CPF">CPF do usuário</param>
        /// <returns>Retorna retorno</returns>
        public Retorno ResetarSenha(string CPF)
        {
            // Unlike the id overload, this one matches only active users whose stored CPF equals
            // the given string exactly.
            Retorno retorno = new Retorno();

            try
            {
                using (Context db = new Context())
                {
                    // If several active users share the CPF, FirstOrDefault resets only the first
                    // one the query returns.
                    Usuario usuario = db.Usuarios.Where(f => f.CPF == CPF && f.Ativo).FirstOrDefault();

                    if (usuario != null)
                    {
                        // This sets the password to the matched user's own CPF, which is the same
                        // as the CPF argument because of the equality filter.
                        usuario.Senha = usuario.CPF;
                        usuario.DataAtualizacao = DateTime.Now;

                        db.SaveChanges();

                        retorno.Mensagem = "Senha alterada com sucesso!";
                    }
                    else
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = "Nenhum usuário encontrado";
                    }
                }
            }
            catch (Exception)
            {
                // Any exception from the query or the save ends here with the same message the
                // other password methods use.
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao alterar a senha!";
            }

            return retorno;
        }

        #endregion INSERT E UPDATE
    }
}
