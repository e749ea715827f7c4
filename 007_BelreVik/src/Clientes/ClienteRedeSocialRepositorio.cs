/*
 * Copies the Instagram, Facebook, Linkedin and TikTok values of a ClienteRedeSocialDTO onto a
 * client's ClienteRedeSocial entity. The entity is found through the caller's context and written
 * through the inherited Save.
 */
using BelreVik.Base;
using SydeRo;
using WellaNix.Clientes;
using System.Linq;
using QualeMex.Clientes;
using System.Globalization;
using System;

namespace BelreVik.Clientes
{
    public class ClienteRedeSocialRepositorio : BaseRepositorio<ClienteRedeSocial>
    {
        /// <summary>
        /// Updates the one social-media record of the client; a client without such a record gets
        /// a new one.
        /// </summary>
        public void AlterarClienteRedeSocial(Context contexto, ClienteRedeSocialDTO clienteRedeSocial, int IdCliente)
        {
            ClienteRedeSocial entidade = contexto.ClienteRedeSocial.Where(f => f.IdCliente.Equals(IdCliente)).FirstOrDefault();
            if (entidade == null)
            {
                // A new entity gets only IdCliente here; the shared field copy below fills the
                // rest.
                entidade = new ClienteRedeSocial();
                entidade.IdCliente = IdCliente;
            }
            entidade.Instagram = clienteRedeSocial.Instagram;
            entidade.Facebook = clienteRedeSocial.Facebook;
            entidade.Linkedin = clienteRedeSocial.Linkedin;
            entidade.TikTok = clienteRedeSocial.TikTok;
            // Converting a DateTime with a format provider returns the same value, so this stores
            // the current local time. The pt-br culture has no effect here.
            entidade.DataAtualizacao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
            this.Save(entidade);
        }
    }
}
