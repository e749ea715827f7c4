/*
 * Loads a client portfolio from a staging table and turns it into salesperson–client links. Insert
 * maps one dynamic record to a staging entity through InsertEntidade and saves it with the staging
 * repository. Carga calls CargaCarteiraCliente, which reads every staging row. For each row it
 * matches the salesperson's CPF and the client's CNPJ against active records of company 66, then
 * saves a new link if none exists yet. Failures come back as a Retorno with Sucesso false and a
 * message, not as exceptions, and Carga sees only rows that were already saved.
 */
using MibeTec.Base;
using ZenraVel.Retornos;
using SydeRo;
using WellaNix.Clientes;
using BelreVik.Clientes;
using WellaNix.Usuarios;
using WellaNix.Cargas.Cyvilia;
using BelreVik.Cargas.Cyvilia;
using System;
using System.Linq;
using System.Web;
using System.Globalization;

namespace MibeTec.Cargas.Cyvilia
{
    public class CargaCarteiraClienteBusiness : BaseBusiness<QualeMex.Base.BaseDTO>
    {
        /// <summary>
        /// Staging repository; only Insert writes through it.
        /// </summary>
        private readonly CargaCarteiraClienteCyviliaRepositorio _cargaCarteiraClienteCyviliaRepositorio;
        /// <summary>
        /// Saves the salesperson–client links that CargaCarteiraCliente creates.
        /// </summary>
        private readonly UsuarioClienteRepositorio _usuarioClienteRepositorio;

        public CargaCarteiraClienteBusiness()
        {
            _cargaCarteiraClienteCyviliaRepositorio = new CargaCarteiraClienteCyviliaRepositorio();
            _usuarioClienteRepositorio = new UsuarioClienteRepositorio();
        }

        /// <summary>
        /// Returns the Retorno just as it was built unless Save returns null or something throws.
        /// The failure message embeds the serialized input so the bad record can be found.
        /// </summary>
        public Retorno Insert(dynamic CarteiraCliente)
        {
            Retorno retorno = new Retorno();

            try
            {
                using (Context context = new Context())
                {
                    // InsertEntidade runs before Save, so a missing member on the dynamic input
                    // throws here and lands in the catch below.
                    var Entity = _cargaCarteiraClienteCyviliaRepositorio.Save(context, InsertEntidade(CarteiraCliente));

                    if (Entity == null)
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = "CargaCyviliaCarteiraCliente - " + new System.Web.Script.Serialization.JavaScriptSerializer().Serialize(CarteiraCliente);
                    }
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "CargaCyviliaCarteiraCliente - Message: " + ex.Message + " - " + new System.Web.Script.Serialization.JavaScriptSerializer().Serialize(CarteiraCliente);
            }

            return retorno;
        }

        /// <summary>
        /// doccliente and docvendedor go through ToString, so numeric source values become strings
        /// that can be compared with CNPJ and CPF later. Varejo and Industria are copied as they
        /// are.
        /// </summary>
        private WellaNix.Cargas.Cyvilia.CargaCarteiraClienteCyvilia InsertEntidade(dynamic CarteiraCliente)
        {
            WellaNix.Cargas.Cyvilia.CargaCarteiraClienteCyvilia item = new WellaNix.Cargas.Cyvilia.CargaCarteiraClienteCyvilia();

            item.CodigoCliente = CarteiraCliente.doccliente.ToString();
            item.CodigoVendedor = CarteiraCliente.docvendedor.ToString();
            item.Varejo = CarteiraCliente.Varejo;
            item.Industria = CarteiraCliente.Industria;

            item.Ativo = true;
            // Converting a DateTime returns the same value, so the stored time is the local time
            // at the call, whatever the culture.
            item.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);

            return item;
        }

        /// <summary>
        /// Passes on the Retorno from CargaCarteiraCliente; only an exception thrown outside it
        /// gets the message set here.
        /// </summary>
        public Retorno Carga()
        {
            Retorno retorno = new Retorno();
            try
            {
                using (Context context = new Context())
                {
                    retorno = CargaCarteiraCliente();
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "CargaCyviliaCarteiraCliente";
            }

            return retorno;
        }

        public Retorno CargaCarteiraCliente()
        {
            Retorno retorno = new Retorno();

            try
            {
                using (Context context = new Context())
                {
                    // All staging rows are loaded into memory at once. Distinct compares whole
                    // entities, so rows with the same client and salesperson are still each
                    // visited.
                    var cargaCarteiraCliente = context.CargaCarteiraClienteCyvilias.Distinct().ToList();

                    // An empty staging table returns the default Retorno untouched.
                    if (cargaCarteiraCliente.Any())
                    {
                        foreach (var item in cargaCarteiraCliente)
                        {
                            // Existence is checked with the same Ativo filter used below, so a
                            // salesperson or client with only inactive records is skipped here.
                            if (context.Usuarios.Where(w => w.IdEmpresa == 66
                                                         && w.CPF == item.CodigoVendedor
                                                         && w.Ativo).Any())
                            {
                                // The client must be an active record of company 66 whose CNPJ
                                // equals the staged CodigoCliente string exactly.
                                if (context.Cliente.Where(w => w.IdEmpresa == 66
                                                            && w.CNPJ == item.CodigoCliente
                                                            && w.Ativo).Any())
                                {
                                    // Both checks above passed, so these queries find a match. If
                                    // several active users share the CPF, the first one returned
                                    // is used.
                                    int IdUsuario = context.Usuarios
                                                            .Where(w => w.IdEmpresa == 66
                                                                     && w.CPF == item.CodigoVendedor
                                                                     && w.Ativo)
                                                            .FirstOrDefault()
                                                            .Id;

                                    int IdCliente = context.Cliente
                                                            .Where(w => w.IdEmpresa == 66
                                                                     && w.CNPJ == item.CodigoCliente
                                                                     && w.Ativo)
                                                            .FirstOrDefault()
                                                            .Id;

                                    // Only the first active role is read; a salesperson with no
                                    // active role gets IdCargo 0 and the row is skipped.
                                    int IdCargo = context.UsuarioCargos.Where(w => w.IdUsuario == IdUsuario && w.Ativo).Select(s => s.IdCargo).FirstOrDefault();

                                    // A link is made only when that role's type is 301; the role
                                    // itself must also be active, or the row is skipped.
                                    if (context.Cargos.Where(w => w.Id == IdCargo && w.Ativo).Select(s => s.IdTipoCargo).FirstOrDefault() == 301)
                                    {
                                        // This check ignores Ativo, so an existing inactive link
                                        // also blocks a new one. Rows already linked are left as
                                        // they are.
                                        if (context.UsuarioClientes.Where(w => w.IdCliente == IdCliente
                                                                            && w.IdUsuario == IdUsuario).FirstOrDefault() == null)
                                        {
                                            UsuarioCliente uCliente = new UsuarioCliente();

                                            uCliente.IdUsuario = IdUsuario;
                                            uCliente.IdCliente = IdCliente;
                                            uCliente.Ativo = true;
                                            // Same conversion as in InsertEntidade: this is just
                                            // the current local time.
                                            uCliente.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);

                                            // The save goes through the repository, not through
                                            // the context opened above.
                                            _usuarioClienteRepositorio.Save(uCliente);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure stops the loop, so rows after the failing one are not processed.
                // Links saved before it remain.
                retorno.Sucesso = false;
                retorno.Mensagem = "CargaCyviliaUsuario";
            }

            return retorno;
        }
    }
}
