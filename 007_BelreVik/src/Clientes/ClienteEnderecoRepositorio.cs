/*
 * Supports importing client addresses from CargaClienteDTO data. It can deactivate a client's
 * other active delivery-address links inside a context owned by the caller. It can find the id of
 * an active client by CNPJ. It can also find an existing address of the same company whose fields
 * all match the imported ones. The two lookup methods open and dispose their own Context, while
 * the deactivation method relies on the one passed in.
 */
using System;
using System.Collections.Generic;
using BelreVik.Base;
using SydeRo;
using WellaNix.Clientes;
using WellaNix.Global;
using System.Linq;
using QualeMex.Clientes;
using QualeMex.Global;
using ZenraVel.Funcoes;

namespace BelreVik.Clientes
{
    public class ClienteEnderecoRepositorio : BaseRepositorio<ClienteEndereco>
    {
        /// <summary>
        /// Works on the caller's Context and saves through it. The link to idEndereco is the one
        /// kept active, and it is excluded from every later step.
        /// </summary>
        public void AtivarDesativarClienteEnderecoPrincipalCarga(Context contexto, int idCliente, int idEndereco)
        {
            // Step one collects the ids of the client's other active address links.
            List<int> listaClienteEndereco = contexto.ClienteEnderecos.Where(w => w.IdCliente == idCliente && w.Ativo && w.IdEndereco != idEndereco).Select(s => s.IdEndereco).ToList();

            // Step two keeps only addresses that are themselves active and of delivery type, so
            // links to other address types stay active.
            List<int> listaEndereco = contexto.Enderecos.Where(w => listaClienteEndereco.Contains(w.Id) 
                                                           && w.Ativo && w.IdTipoEndereco == (int)ZenraVel.Enums.EnumTipoEndereco.Entrega).Select(s => s.Id).ToList();

            // Example: with active links to addresses 5 (delivery), 6 (another type) and
            // idEndereco 7, only the link to 5 is loaded here and deactivated.
            List<ClienteEndereco> clienteEndereco = contexto.ClienteEnderecos.Where(w => w.IdCliente == idCliente && w.Ativo && listaEndereco.Contains(w.IdEndereco)).ToList();
            
            foreach (ClienteEndereco item in clienteEndereco)
            {
                item.Ativo = false;
                item.DataAtualizacao = DateTime.Now;
                // SaveChanges runs inside the loop, so each deactivation is written separately. An
                // empty list writes nothing.
                contexto.SaveChanges();
            }
        }
        /// <summary>
        /// Returns the id of the first active client whose CNPJ equals the argument exactly.
        /// </summary>
        public int SelectIdCliente(string CNPJ)
        {
            using (Context contexto = new Context())
            {
                var cliente =
                    contexto.Cliente
                    .Where(w => w.CNPJ == CNPJ && w.Ativo)
                    .FirstOrDefault();

                return cliente.Id;
            }
        }
        /// <summary>
        /// The city is resolved by name together with the client's UF. The matching address must
        /// belong to the same IdEmpresa.
        /// </summary>
        public int SelectIdEndereco(string cidade, CargaClienteDTO cliente)
        {
            EnderecoDTO Endereco = new EnderecoDTO();

            using (Context contexto = new Context())
            {
                Endereco.IdCidade = contexto.Cidades.Where(s => s.Nome == cidade && s.Estado.UF == cliente.UF).FirstOrDefault().Id;

                // A match needs every compared field to be equal. Count checks for one first, and
                // the same filter then runs again to read the id. When nothing matches, the Id of
                // the newly created EnderecoDTO is returned unchanged.
                if (contexto.Enderecos.Where(s => s.IdEmpresa == cliente.IdEmpresa &&
                                                                s.Logradouro  == cliente.Logradouro &&
                                                                s.Numero      == cliente.Numero &&
                                                                s.Complemento == cliente.Complemento &&
                                                                s.CEP         == cliente.CEP &&
                                                                s.Bairro      == cliente.Bairro &&
                                                                s.IdCidade    == Endereco.IdCidade).Count() > 0)
                {
                    Endereco.Id = contexto.Enderecos.Where(s => s.IdEmpresa == cliente.IdEmpresa &&
                                                                s.Logradouro == cliente.Logradouro &&
                                                                s.Numero == cliente.Numero &&
                                                                s.Complemento == cliente.Complemento &&
                                                                s.CEP == cliente.CEP &&
                                                                s.Bairro == cliente.Bairro &&
                                                                s.IdCidade == Endereco.IdCidade).FirstOrDefault().Id;
                }
            }

            return Endereco.Id;
        }
    }
}
