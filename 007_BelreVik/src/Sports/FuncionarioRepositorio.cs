/*
 * Reads employee (Usuario) records in two ways. Most methods run named database routines through
 * ExecuteDataTable from the base repository and map the returned rows to DTOs; the rest query a
 * Context directly for Usuarios and UsuarioCargaHoraria. Routine results can hold several rows for
 * one employee, one for each linked client or address, so the list and by-id readers collapse rows
 * by Id and rebuild the client lists from the same row set. Each routine-based method replaces the
 * inherited ListaParametros field with a new list before its call. AtivarDesativar is the only
 * method that writes data: it toggles the Ativo flag.
 */
using AutoMapper;
using SydeRo;
using QualeMex.Clientes;
using QualeMex.Global;
using QualeMex.Sports;
using QualeMex.Usuarios;
using WellaNix.Usuarios;
using ZenraVel.Funcoes;
using BelreVik.Base;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace BelreVik.Sports
{
    public class FuncionarioRepositorio: BaseRepositorio<Usuario>
    {
        /// <summary>
        /// Filter arrays are sent as strings built by Geral.ConvertIntArrayToString, and a null
        /// array is sent as a null parameter value. A null CampoBusca is sent as an empty string.
        /// CaminhoImagem is passed through as given.
        /// </summary>
        public List<FuncionarioDTO> SelectFuncionario(int IdUsuario, int IdEmpresa, string CampoBusca, int[] IdCargo, int[] Ativo, int[] IdCliente, string CaminhoImagem)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@CampoBusca", CampoBusca == null ? "" : CampoBusca));
            ListaParametros.Add(new SqlParameter("@IdCargo", IdCargo == null ? null : Geral.ConvertIntArrayToString(IdCargo)));
            ListaParametros.Add(new SqlParameter("@Ativo", Ativo == null ? null : Geral.ConvertIntArrayToString(Ativo)));
            ListaParametros.Add(new SqlParameter("@IdCliente", IdCliente == null ? null : Geral.ConvertIntArrayToString(IdCliente)));
            ListaParametros.Add(new SqlParameter("@CaminhoImagem", CaminhoImagem));
            var retorno = ExecuteDataTable("SelectFuncionario", ListaParametros);

            List<FuncionarioDTO> ListaFuncionario = new List<FuncionarioDTO>();
            // Rows are read into RetornoFuncionarioDTO, where the foreign ids are nullable; the
            // projection turns missing ids into 0. GroupBy on Id keeps only the first projected
            // row for each employee, so scalar fields such as Cliente come from whichever of that
            // employee's rows appears first.
            var lista = Geral.ToList<RetornoFuncionarioDTO>(retorno);
            ListaFuncionario = lista.Select(s=>new FuncionarioDTO
            {
                Id = s.Id,
                Escola = s.Escola,
                Codigo = s.Codigo,
                Nome = s.Nome,
                Descricao = s.Descricao,
                CPF = s.CPF,
                Login = s.Login,
                Senha = s.Senha,
                Imagem = s.Imagem,
                IdEmpresa = s.IdEmpresa,
                Cliente = s.Cliente,
                IdDiretoria = s.IdDiretoria ?? 0,
                Diretoria = s.Diretoria,
                IdRegional = s.IdRegional ?? 0,
                Regional = s.Regional,
                IdFilial = s.IdFilial ?? 0,
                Filial = s.Filial,
                IdCargo = s.IdCargo ?? 0,
                Cargo = s.Cargo,
                IdCanal = s.IdCanal ?? 0,
                Canal = s.Canal,
                IdSuperior = s.IdSuperior ?? 0,
                Superior = s.Superior,
                Ativo = s.Ativo,
                DataInclusao = s.DataInclusao,
                DataAtualizacao = s.DataAtualizacao
            }).GroupBy(g => g.Id).Select(s => s.First()).ToList();

            // The full row list is scanned again for each grouped employee to collect its client
            // ids. For example, rows (Id 5, client 10), (Id 5, client 12) and (Id 7, no client)
            // give employee 5 IdCliente [10, 12] with two ListaCliente entries, and give employee
            // 7 two empty collections. IdCliente keeps repeated client ids, but ListaCliente is
            // grouped by client Id, so each client appears there once.
            foreach (var cliente in ListaFuncionario)
            {
                cliente.IdCliente = lista.Where(w => w.IdCliente != null && w.Id == cliente.Id).Select(s => s.IdCliente.Value).ToArray();
                cliente.ListaCliente = lista.Where(w => w.IdCliente != null && w.Id == cliente.Id).Select(s => new ClienteDTO { Id = s.IdCliente.Value, Nome = s.Cliente }).GroupBy(g => g.Id).Select(s => s.First()).ToList();
            }
               
            return ListaFuncionario;
        }

        /// <summary>
        /// Takes the same filters as SelectFuncionario but sends no CaminhoImagem. The routine's
        /// table is returned unmapped, wrapped in a DataSet named "table".
        /// </summary>
        public DataSet SelectFuncionarioExtrair(int IdUsuario, int IdEmpresa, string CampoBusca, int[] IdCargo, int[] Ativo, int[] IdCliente)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@CampoBusca", CampoBusca == null ? "" : CampoBusca));
            ListaParametros.Add(new SqlParameter("@IdCargo", IdCargo == null ? null : Geral.ConvertIntArrayToString(IdCargo)));
            ListaParametros.Add(new SqlParameter("@Ativo", Ativo == null ? null : Geral.ConvertIntArrayToString(Ativo)));
            ListaParametros.Add(new SqlParameter("@IdCliente", IdCliente == null ? null : Geral.ConvertIntArrayToString(IdCliente)));
            var retorno = ExecuteDataTable("SelectFuncionarioExtrair", ListaParametros);

            var dsValues = new DataSet("table")
            {
                Tables = { retorno }
            };

            return dsValues;
        }

        public FuncionarioDTO SelectFuncionarioPorId(int IdUsuario, string caminhoImagem)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@CaminhoImagem", caminhoImagem));
            var retorno = ExecuteDataTable("SelectFuncionarioPorId", ListaParametros);
            List<RetornoFuncionarioDTO> lista = Geral.ToList<RetornoFuncionarioDTO>(retorno);
            FuncionarioDTO model = new FuncionarioDTO();
            // Only identity and login fields come from the first row. The method returns null when
            // the routine returns no rows.
            model = lista.Select(s=>new FuncionarioDTO
            {
                Id = s.Id,
                Codigo = s.Codigo,
                Nome = s.Nome,
                Descricao = s.Descricao,
                CPF = s.CPF,
                Login = s.Login,
                Senha = s.Senha,
                Imagem = s.Imagem,
                IdEmpresa = s.IdEmpresa
            }).GroupBy(g => g.Id).Select(s => s.First()).FirstOrDefault();
            if (model == null)
                return null;

            // These lookups read every row without filtering by Id. IdCliente collects all
            // non-null client ids. Each other related id takes the first non-null value found in
            // any row, not just the first row, and becomes 0 when every row has null there.
            model.IdCliente = lista.Where(w => w.IdCliente != null).Select(s => s.IdCliente.Value).ToArray();
            model.IdDiretoria = lista.Where(w => w.IdDiretoria != null).Select(s => s.IdDiretoria.Value).FirstOrDefault();
            model.IdRegional = lista.Where(w => w.IdRegional != null).Select(s => s.IdRegional.Value).FirstOrDefault();
            model.IdFilial = lista.Where(w => w.IdFilial != null).Select(s => s.IdFilial.Value).FirstOrDefault();
            model.IdCanal = lista.Where(w => w.IdCanal != null).Select(s => s.IdCanal.Value).FirstOrDefault();
            model.IdCargo = lista.Where(w => w.IdCargo != null).Select(s => s.IdCargo.Value).FirstOrDefault();
            model.IdSuperior = lista.Where(w => w.IdSuperior != null).Select(s => s.IdSuperior.Value).FirstOrDefault();
            // Clients are de-duplicated by Id here, so ListaCliente can be shorter than IdCliente
            // when a client repeats across rows.
            model.ListaCliente = lista.Where(w => w.IdCliente != null).Select(s => new ClienteDTO { Id = s.IdCliente.Value, Nome = s.Cliente }).GroupBy(g => g.Id).Select(f => f.First()).ToList();

            // Endereco is set only when at least one row has an IdEndereco. The address is then
            // built from the first row, as the first element of the first Logradouro group, so
            // when there are several addresses the earliest row wins.
            if (lista.Where(w => w.IdEndereco != null).Count() > 0)
                if (lista.Select(s => new EnderecoDTO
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
                    model.Endereco = lista.Select(s => new EnderecoDTO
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

            return model;
        }

        /// <summary>
        /// Returns the first active user whose CPF matches exactly, or null. Inactive users with
        /// the same CPF are skipped. The Context is disposed before the caller receives the entity.
        /// </summary>
        public Usuario SelectFuncionarioPorCPF(string CPF)
        {
            using (Context ctx = new Context())
            {
                var retorno = ctx.Usuarios.Where(f => f.CPF == CPF && f.Ativo).FirstOrDefault();
                return retorno;
            }
        }

        /// <summary>
        /// Takes a single client id instead of a filter array. The DataTable is serialized with
        /// Newtonsoft.Json, which writes it as an array of objects keyed by column name, so callers
        /// receive JSON text rather than DTOs.
        /// </summary>
        public string SelectFuncionarioAutoComplete(int IdUsuario, int IdEmpresa, int IdCliente)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));
            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdCliente", IdCliente));

            var retorno = ExecuteDataTable("SelectFuncionarioAutoComplete", ListaParametros);

            var json = Newtonsoft.Json.JsonConvert.SerializeObject(retorno);
         
            return json;
        }

        /// <summary>
        /// Loads the user by Id, inverts Ativo, stamps DataAtualizacao with local time from
        /// DateTime.Now and saves within the same Context. Because it toggles rather than sets the
        /// flag, a second call restores the original state.
        /// </summary>
        public void AtivarDesativar(int Id)
        {
            using (Context ctx= new Context())
            {
                var retorno = ctx.Usuarios.Where(f => f.Id == Id).FirstOrDefault();
                retorno.Ativo = !retorno.Ativo;
                retorno.DataAtualizacao = DateTime.Now;
                ctx.SaveChanges();
            }
        }

        /// <summary>
        /// Returns the working-hours record with this Id, or null when none exists. The record is
        /// read through a Context that is disposed before the method returns.
        /// </summary>
        public UsuarioCargaHoraria SelectFuncionarioCargaHorariaPorId(int Id)
        {
            using(Context ctx = new Context())
            {
                return ctx.UsuarioCargaHoraria.Where(f => f.Id == Id).FirstOrDefault();
            }
        }

        /// <summary>
        /// Rows are mapped straight to UsuarioCargaHorariaDTO by Geral.ToList with no grouping, so
        /// the list has one DTO for each returned row.
        /// </summary>
        public List<UsuarioCargaHorariaDTO> SelectFuncionarioCargaHorariaPorUsuario(int IdUsuario)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdUsuario", IdUsuario));

            var retorno = ExecuteDataTable("SelectFuncionarioCargaHorariaPorUsuario", ListaParametros);
            return Geral.ToList<UsuarioCargaHorariaDTO>(retorno);
        }
    }
}
