/*
 * Loads users from a staging table into the user tables and links each one to a fixed set of
 * organisational records. Insert maps one incoming dynamic record onto a CargaUsuariosCyvilia row
 * and saves it to staging. Carga then runs two passes in order: CargaUsuario creates or updates
 * the user rows under company id 66, and CargaUsuarioRelacionamentos links each of those users to
 * one fixed channel, directorate, regional, branch and position. Every step reports through a
 * Retorno instead of throwing, and the first failure stops the remaining steps.
 */
using System;
using System.Linq;
using Newtonsoft.Json;
using ZenraVel.Retornos;
using MibeTec.Base;
using WellaNix.Cargas.Cyvilia;
using BelreVik.Cargas.Cyvilia;
using QualeMex.Base;
using SydeRo;
using WellaNix.Usuarios;
using BelreVik.Usuarios;
using System.Web.Script.Serialization;
using System.Globalization;

namespace MibeTec.Cargas.Cyvilia
{
    public class CargaUsuariosBusiness : BaseBusiness<BaseDTO>
    {
        /// <summary>
        /// One repository for the staging table, one for users, and one for each relationship
        /// table; only the constructor assigns them.
        /// </summary>
        private readonly CargaUsuariosCyviliaRepositorio _cargaUsuariosCyviliaRepositorio;
        private readonly UsuarioRepositorio _usuarioRepositorio;
        private readonly UsuarioCanalRepositorio _usuarioCanalRepositorio;
        private readonly UsuarioDiretoriaRepositorio _usuarioDiretoriaRepositorio;
        private readonly UsuarioRegionalRepositorio _usuarioRegionalRepositorio;
        private readonly UsuarioFilialRepositorio _usuarioFilialRepositorio;
        private readonly UsuarioCargoRepositorio _usuarioCargoRepositorio;

        /// <summary>
        /// Each instance builds its own repositories, so none are shared between instances.
        /// </summary>
        public CargaUsuariosBusiness()
        {
            _cargaUsuariosCyviliaRepositorio = new CargaUsuariosCyviliaRepositorio();
            _usuarioRepositorio = new UsuarioRepositorio();
            _usuarioCanalRepositorio = new UsuarioCanalRepositorio();
            _usuarioDiretoriaRepositorio = new UsuarioDiretoriaRepositorio();
            _usuarioRegionalRepositorio = new UsuarioRegionalRepositorio();
            _usuarioFilialRepositorio = new UsuarioFilialRepositorio();
            _usuarioCargoRepositorio = new UsuarioCargoRepositorio();
        }

        /// <summary>
        /// Stores one incoming record in staging; a null from Save or any exception sets Sucesso to
        /// false, and the message holds the serialized payload so the rejected record can be
        /// traced.
        /// </summary>
        public Retorno Insert(dynamic Usuarios)
        {
            var retorno = new Retorno();
            try
            {
                using (var context = new Context())
                {
                    // Mapping happens inside the try block, so a dynamic binding error on the
                    // payload is reported in the Retorno rather than thrown to the caller.
                    var entidade = InsertEntidade(Usuarios);

                    var Insert = _cargaUsuariosCyviliaRepositorio.Save(context, entidade);
                    if (Insert == null)
                    {
                        retorno.Sucesso = false;
                        // JavaScriptSerializer turns the dynamic payload into JSON text for the
                        // message.
                        retorno.Mensagem = "CargaCyviliaUsuarios - " + new JavaScriptSerializer().Serialize(Usuarios);
                    }
                }
            }
            catch (Exception e)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "CargaCyviliaUsuarios - Message: " + e.Message + " - " + new JavaScriptSerializer().Serialize(Usuarios);
            }
            return retorno;
        }

        /// <summary>
        /// Builds the staging entity from the dynamic payload's properties cod_vendedor,
        /// cpf_superior, cpf_usuario, nome_usuario, Varejo and Industria.
        /// </summary>
        private CargaUsuariosCyvilia InsertEntidade(dynamic Usuarios)
        {
            var entidade = new CargaUsuariosCyvilia();
            // Each text field is converted with ToString only when present, so a numeric code such
            // as 123 is stored as "123" and a missing one stays null.
            entidade.Codigo = Usuarios.cod_vendedor != null ? Usuarios.cod_vendedor.ToString() : null;
            entidade.CPFSupervisor = Usuarios.cpf_superior != null ? Usuarios.cpf_superior.ToString() : null;
            entidade.CPF = Usuarios.cpf_usuario != null ? Usuarios.cpf_usuario.ToString() : null;
            entidade.Nome = Usuarios.nome_usuario != null ? Usuarios.nome_usuario.ToString() : null;
            // Varejo and Industria are assigned with no conversion, so their runtime values must
            // already fit the entity's property types, or the binder throws.
            entidade.Varejo = Usuarios.Varejo;
            entidade.Industria = Usuarios.Industria;

            // Every staged row starts active and is stamped with the current local time.
            entidade.Ativo = true;
            entidade.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br")
                                                                                                  .DateTimeFormat);
            return entidade;
        }

        /// <summary>
        /// Runs the two load passes in a fixed order: relationships are looked up by users that
        /// CargaUsuario must already have written.
        /// </summary>
        public Retorno Carga()
        {
            var retorno = new Retorno();
            try
            {
                using (var db = new Context())
                {
                    retorno = CargaUsuario();
                    // If the user pass fails, its Retorno is returned unchanged and no
                    // relationships are created.
                    if (!retorno.Sucesso)
                        return retorno;
                    retorno = CargaUsuarioRelacionamentos();
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "CargaCyviliaProdutoImposto";
            }
            return retorno;
        }

        /// <summary>
        /// Creates or updates one user row for company 66 for each distinct staged combination of
        /// CPF, name and code.
        /// </summary>
        public Retorno CargaUsuario()
        {
            var retorno = new Retorno();
            try
            {
                using (var context = new Context())
                {
                    // Distinct applies to the whole triple, so a CPF staged with two different
                    // names yields two items, and the later one overwrites the earlier.
                    var listaCPFS = context.CargaUsuariosCyvilias.Select(s => new { s.CPF, s.Nome, s.Codigo })
                                                                  .Distinct()
                                                                  .ToList();
                    if (listaCPFS.Any())
                    {
                        foreach (var item in listaCPFS)
                        {

                            // A user is matched only by CPF inside company 66; users with the same
                            // CPF in other companies are never touched.
                            var entidade = context.Usuarios.Where(w => w.IdEmpresa == 66 && w.CPF == item.CPF)
                                                           .FirstOrDefault();
                            if (entidade != null)
                            {
                                // Name, code and the active flag are overwritten from staging, and
                                // the update time is set; CPF, login and password are left as they
                                // are.
                                entidade.Nome = item.Nome;
                                entidade.Codigo = item.Codigo;
                                entidade.Ativo = true;
                                entidade.DataAtualizacao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br")
                                                                                                  .DateTimeFormat);


                                // Changes are saved once per matched user, so users updated before
                                // a later failure stay saved.
                                context.SaveChanges();
                            }
                            else
                            {
                                // A new user gets its CPF as both login and password, and company
                                // 66.
                                var newentidade = new Usuario();
                                newentidade.Nome = item.Nome;
                                newentidade.Codigo = item.Codigo;
                                newentidade.CPF = item.CPF;
                                newentidade.Login = item.CPF;
                                newentidade.Senha = item.CPF;
                                newentidade.IdEmpresa = 66;
                                newentidade.Ativo = true;
                                newentidade.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br")
                                                                   .DateTimeFormat);
                                // New users go through the user repository rather than this
                                // context, so this context's later lookups do not track them.
                                _usuarioRepositorio.Save(newentidade);
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any exception ends the whole pass; rows already saved are not rolled back.
                retorno.Sucesso = false;
                retorno.Mensagem = "CargaCyviliaUsuario";
            }
            return retorno;
        }

        /// <summary>
        /// For each distinct non-null staged CPF, finds the company-66 user and adds the five fixed
        /// links in the order channel, directorate, regional, branch, position.
        /// </summary>
        public Retorno CargaUsuarioRelacionamentos()
        {
            var retorno = new Retorno();
            try
            {
                using (var context = new Context())
                {
                    // Rows whose CPF is null are skipped here, unlike in CargaUsuario.
                    var listaCPFS = context.CargaUsuariosCyvilias.Where(w=>w.CPF != null).Select(s => s.CPF)
                                                                  .Distinct()
                                                                  .ToList();
                    if (listaCPFS.Any())
                    {
                        foreach (var item in listaCPFS)
                        {
                            // Relies on CargaUsuario having already created this user; if no user
                            // is found, reading usuario.Id throws, and the catch below records the
                            // failure.
                            var usuario = context.Usuarios.Where(w => w.IdEmpresa == 66 && w.CPF == item)
                                                          .FirstOrDefault();

                            // The same Retorno object passes through each helper, which only ever
                            // sets it to failure; a failure returns at once and skips that user's
                            // remaining links and all later users.
                            retorno = CargaUsuarioCanal(usuario.Id, context, retorno);
                            if (!retorno.Sucesso)
                                return retorno;

                            retorno = CargaUsuarioDiretoria(usuario.Id, context, retorno);
                            if (!retorno.Sucesso)
                                return retorno;

                            retorno = CargaUsuarioRegional(usuario.Id, context, retorno);
                            if (!retorno.Sucesso)
                                return retorno;

                            retorno = CargaUsuarioFilial(usuario.Id, context, retorno);
                            if (!retorno.Sucesso)
                                return retorno;

                            retorno = CargaUsuarioCargo(usuario.Id, context, retorno);
                            if (!retorno.Sucesso)
                                return retorno;
                        }
                    }
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "CargaCyviliaUsuario";
            }
            return retorno;
        }

        /// <summary>
        /// Adds the user to channel 11801 only when no such link exists, so running it again writes
        /// nothing.
        /// </summary>
        public Retorno CargaUsuarioCanal(int IdUsuario, Context context, Retorno retorno)
        {
            try
            {
                var IdCanal = 11801;
                // The existence check reads through the shared context, while the insert goes
                // through the channel repository.
                if (context.UsuarioCanals.Where(w => w.IdUsuario == IdUsuario && w.IdCanal == IdCanal)
                                         .FirstOrDefault() == null)
                {
                    var entidade = new UsuarioCanal();
                    entidade.IdUsuario = IdUsuario;
                    entidade.IdCanal = IdCanal;
                    entidade.Ativo = true;
                    entidade.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br")
                                                       .DateTimeFormat);
                    _usuarioCanalRepositorio.Save(entidade);
                }
            }
            catch (Exception)
            {
                // A failure marks the shared Retorno, which the caller checks before moving on to
                // the directorate link.
                retorno.Sucesso = false;
                retorno.Mensagem = "CargaCyviliaUsuario";
            }
            return retorno;
        }

        /// <summary>
        /// Adds the user to directorate 66 only when the pair is not already stored, so repeated
        /// loads do not duplicate it.
        /// </summary>
        public Retorno CargaUsuarioDiretoria(int IdUsuario, Context context, Retorno retorno)
        {
            try
            {
                var IdDiretoria = 66;
                if (context.UsuarioDiretorias.Where(w => w.IdUsuario == IdUsuario && w.IdDiretoria == IdDiretoria)
                                             .FirstOrDefault() == null)
                {
                    var entidade = new UsuarioDiretoria();
                    entidade.IdUsuario = IdUsuario;
                    entidade.IdDiretoria = IdDiretoria;
                    entidade.Ativo = true;
                    entidade.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br")
                                                       .DateTimeFormat);
                    _usuarioDiretoriaRepositorio.Save(entidade);
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "CargaCyviliaUsuario";
            }
            return retorno;
        }

        /// <summary>
        /// Adds the user to regional 91 if that pair is absent; an existing link, active or not, is
        /// left as it is.
        /// </summary>
        public Retorno CargaUsuarioRegional(int IdUsuario, Context context, Retorno retorno)
        {
            try
            {
                var IdRegional = 91;
                if (context.UsuarioRegionals.Where(w => w.IdUsuario == IdUsuario && w.IdRegional == IdRegional)
                                            .FirstOrDefault() == null)
                {
                    var entidade = new UsuarioRegional();
                    entidade.IdUsuario = IdUsuario;
                    entidade.IdRegional = IdRegional;
                    entidade.Ativo = true;
                    entidade.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br")
                                                       .DateTimeFormat);
                    _usuarioRegionalRepositorio.Save(entidade);
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "CargaCyviliaUsuario";
            }
            return retorno;
        }

        /// <summary>
        /// Adds the user to branch 139 when no row holds that user and branch; the insert goes
        /// through the branch repository.
        /// </summary>
        public Retorno CargaUsuarioFilial(int IdUsuario, Context context, Retorno retorno)
        {
            try
            {
                var IdFilial = 139;
                if (context.UsuarioFilials.Where(w => w.IdUsuario == IdUsuario && w.IdFilial == IdFilial)
                                          .FirstOrDefault() == null)
                {
                    var entidade = new UsuarioFilial();
                    entidade.IdUsuario = IdUsuario;
                    entidade.IdFilial = IdFilial;
                    entidade.Ativo = true;
                    entidade.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br")
                                                       .DateTimeFormat);
                    _usuarioFilialRepositorio.Save(entidade);
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "CargaCyviliaUsuario";
            }
            return retorno;
        }

        /// <summary>
        /// The last link in the sequence adds position 1329 if missing; its Retorno becomes the
        /// result for this user.
        /// </summary>
        public Retorno CargaUsuarioCargo(int IdUsuario, Context context, Retorno retorno)
        {
            try
            {
                var IdCargo = 1329;
                if (context.UsuarioCargos.Where(w => w.IdUsuario == IdUsuario && w.IdCargo == IdCargo)
                                         .FirstOrDefault() == null)
                {
                    var entidade = new UsuarioCargo();
                    entidade.IdUsuario = IdUsuario;
                    entidade.IdCargo = IdCargo;
                    entidade.Ativo = true;
                    entidade.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br")
                                                       .DateTimeFormat);
                    _usuarioCargoRepositorio.Save(entidade);
                }
            }
            catch (Exception)
            {
                // A failure here stops the loop in the caller before the next CPF is processed.
                retorno.Sucesso = false;
                retorno.Mensagem = "CargaCyviliaUsuario";
            }
            return retorno;
        }

    }
}
