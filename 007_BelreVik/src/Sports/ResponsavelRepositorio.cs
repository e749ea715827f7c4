/*
 * Manages Responsavel records. Searches and lookups load related Sexo, Parentesco and address data
 * through short-lived contexts, and a command-based lookup builds a ResponsavelCadastroDTO with
 * its address. The class also provides an active-flag toggle and password change and reset. The
 * password methods report their outcome in a Retorno instead of throwing, turning any exception
 * into Sucesso = false with a fixed message.
 */
using QualeMex.Sports;
using WellaNix.Sports;
using ZenraVel.Retornos;
using BelreVik.Base;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using static ZenraVel.Funcoes.Geral;
namespace BelreVik.Sports
{
    public class ResponsavelRepositorio : BaseRepositorio<Responsavel>
    {
        public List<Responsavel> SelectResponsavel(int IdEmpresa, string CampoBusca)
        {
            using (var ctx = new SydeRo.Context())
            {
                // The name filter is part of the database query and does not go through
                // RemoveAcento as the other searches do. Active records come first, then the rest
                // sorted by name.
                var lista = ctx.Responsavels.Include("Sexo").Include("Parentesco").Include("ListaResponsavelEndereco.Endereco")
                    .Where(w => w.IdEmpresa == IdEmpresa && w.Nome.Contains(CampoBusca))
                    .OrderByDescending(o => o.Ativo).ThenBy(o => o.Nome).ToList();
                return lista;
            }
        }

        public Responsavel SelectResponsavelPorId(int Id)
        {
            using (var ctx = new SydeRo.Context())
            {
                // This lookup includes the address chain down to Cidade and Estado, deeper than
                // the search, so those are loaded before the context is disposed.
                var result = ctx.Responsavels.Include("Sexo").Include("Parentesco").Include("ListaResponsavelEndereco.Endereco.Cidade.Estado")
                    .Where(w => w.Id == Id).FirstOrDefault();
                return result;
            }
        }

        public ResponsavelCadastroDTO SelectResponsavelAlunoPorId(int Id)
        {
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@Id", Id));
            var result = ToList<ResponsavelCadastroDTO>(ExecuteDataTable("SelectResponsavelPorId", this.ListaParametros)).FirstOrDefault();
            // The list is replaced between the two commands because the address command takes
            // @IdResponsavel instead of @Id.
            ListaParametros = new List<SqlParameter>();
            ListaParametros.Add(new SqlParameter("@IdResponsavel", Id));
            var tableEndereco = ExecuteDataTable("SelectEnderecoPorIdResponsavel", this.ListaParametros);
            // The address query runs even when no Responsavel row came back. Its result is used
            // only when one did, and only the first address is kept.
            if (result != null)
            {
                result.Endereco = ToList<QualeMex.Global.EnderecoDTO>(tableEndereco).FirstOrDefault();
            }
            return result;
        }

        public void AtivarDesativar(int Id)
        {
            using (var ctx = new SydeRo.Context())
            {
                var entidade = ctx.Responsavels.Where(f => f.Id == Id).FirstOrDefault();
                entidade.Ativo = !entidade.Ativo;
                entidade.DataAtualizacao = DateTime.Now;
                ctx.SaveChanges();
            }
        }

        public Retorno AlterarSenhaResponsavel(int IdResponsavel, string SenhaAntiga, string SenhaNova)
        {
            Retorno retorno = new Retorno();
            try
            {

                using (var ctx = new SydeRo.Context())
                {
                    var entidade = ctx.Responsavels.Where(f => f.Id == IdResponsavel).FirstOrDefault();
                    // Senha is compared as stored with SenhaAntiga. A change is written only when
                    // the old one matches and the new one differs, so a matching old "abc" with
                    // new "abc" gives the "não pode ser igual" message.
                    if (entidade.Senha == SenhaAntiga)
                    {
                        if (entidade.Senha != SenhaNova)
                        {
                            entidade.Senha = SenhaNova;
                            entidade.DataAtualizacao = DateTime.Now;
                            ctx.SaveChanges();
                            // On success only Mensagem is set, so Sucesso keeps whatever value
                            // Retorno starts with.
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
                retorno.Mensagem = "Ocorreu um erro ao atualizar a senha";
            }
            return retorno;
        }

        public Retorno ResetarSenha(int IdEmpresa, string Login)
        {
            Retorno retorno = new Retorno();
            try
            {
                using (var ctx = new SydeRo.Context())
                {
                    // The Login match is scoped to IdEmpresa, so the same login in another company
                    // is never touched.
                    var entidade = ctx.Responsavels.Where(f => f.Login == Login && f.IdEmpresa == IdEmpresa).FirstOrDefault();
                    if (entidade != null)
                    {
                        // Reset sets Senha to the record's own Login value.
                        entidade.Senha = entidade.Login;
                        entidade.DataAtualizacao = DateTime.Now;
                        ctx.SaveChanges();
                        retorno.Mensagem = "Senha alterada com sucesso!";
                    }
                    else
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = "Nenhum responsável encontrado";
                    }
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao resetar a senha!";
            }
            return retorno;
        }
    }
}
