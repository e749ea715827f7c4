/*
 * Forwards client-related web requests to ClienteBusiness, ProcessoCadastroCliente,
 * BandeiraBusiness and RedeBusiness, wrapping each outcome in a new Retorno. Read methods copy the
 * inner Data through on success and carry the inner failure message back otherwise. The client
 * insert and update instead report fixed success or error texts, hiding the business message. The
 * bandeira and rede insert-or-update methods pass Data, Sucesso and Mensagem through on success as
 * well. Any exception thrown by a business or process call is caught and turned into Sucesso false
 * with a fixed message. The client update opens its own database Context and lends it to the
 * business call for the duration of that call.
 */
using QualeMex.Clientes;
using ZenraVel.Retornos;
using System;
using System.Collections.Generic;
using System.Data;
using QualeMex.Global;
using SydeRo;
using MibeTec.Clientes;

namespace BririRex.Web.Global
{
    public partial class ServiceWebGlobal
    {
        public Retorno<DataSet> SelectCadastroCliente(int IdEmpresa, bool Status, string CampoBusca, int[] IdTipoCliente)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                // Only IdEmpresa, Status, CampoBusca and IdTipoCliente come from the caller. The
                // remaining arguments are fixed at 0, "0", "0" and false, so this wrapper always
                // queries with those settings.
                Retorno<DataSet> retornoCliente = new ClienteBusiness().SelectCadastroCliente(IdEmpresa, 0, Status, CampoBusca, "0", "0", IdTipoCliente, false);
                // On success only Data is copied; Sucesso and Mensagem keep the values a new
                // Retorno starts with.
                if (retornoCliente.Sucesso)
                    retorno.Data = retornoCliente.Data;
                else
                {
                    retorno.Sucesso = retornoCliente.Sucesso;
                    retorno.Mensagem = retornoCliente.Mensagem;
                }
            }
            catch (Exception)
            {
                // The exception is discarded; only this fixed message reaches the caller.
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar cliente";
            }

            return retorno;
        }


        public Retorno<DataSet> SelectCadastroClienteGeral(int IdEmpresa, bool Status, string CampoBusca)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                // Same forwarding as SelectCadastroCliente but through the general query. This one
                // takes no client-type array and again fixes "0" and "0" for the last two
                // arguments.
                Retorno<DataSet> retornoCliente = new ClienteBusiness().SelectCadastroClienteGeral(IdEmpresa, Status, CampoBusca, "0", "0");
                if (retornoCliente.Sucesso)
                    retorno.Data = retornoCliente.Data;
                else
                {
                    retorno.Sucesso = retornoCliente.Sucesso;
                    retorno.Mensagem = retornoCliente.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar cliente";
            }

            return retorno;
        }

        public Retorno AtivarDesativarCliente(int idCliente)
        {
            Retorno retorno = new Retorno();
            try
            {
                // Only the client id is passed, so the state the client ends up in is decided by
                // ClienteBusiness, not by the caller.
                Retorno retornoCliente = new ClienteBusiness().AtivarDesativarCliente(idCliente);
                if (retornoCliente.Sucesso)
                    retorno.Data = retornoCliente.Data;
                else
                {
                    retorno.Sucesso = retornoCliente.Sucesso;
                    retorno.Mensagem = retornoCliente.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao Alterar!";

            }

            return retorno;
        }

        public Retorno<string> SelectClienteEmpresaAutoComplete(int IdEmpresa)
        {
            Retorno<string> retorno = new Retorno<string>();
            try
            {
                // The autocomplete result is a single string rather than a list, and this wrapper
                // passes it through unchanged.
                Retorno<string> retornoCliente = new ClienteBusiness().SelectClienteEmpresaAutoComplete(IdEmpresa);
                if (retornoCliente.Sucesso)
                    retorno.Data = retornoCliente.Data;
                else
                {
                    // Sucesso is set to false here rather than copied. That gives the same value
                    // as copying, since this branch runs only when the inner call failed.
                    retorno.Sucesso = false;
                    retorno.Mensagem = retornoCliente.Mensagem;
                }

            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar cliente";
            }

            return retorno;
        }

        public Retorno<string> SelectCarteiraClienteEmpresaAutoComplete(int IdEmpresa, int IdUsuario)
        {
            Retorno<string> retorno = new Retorno<string>();
            try
            {
                // Same as SelectClienteEmpresaAutoComplete except that IdUsuario is also handed to
                // the business layer.
                Retorno<string> retornoCliente = new ClienteBusiness().SelectCarteiraClienteEmpresaAutoComplete(IdEmpresa, IdUsuario);
                if (retornoCliente.Sucesso)
                    retorno.Data = retornoCliente.Data;
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = retornoCliente.Mensagem;
                }

            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar cliente";
            }

            return retorno;
        }

        public Retorno<string> SelectUsuarioEmpresaAutoComplete(int IdEmpresa)
        {
            Retorno<string> retorno = new Retorno<string>();
            try
            {
                // Although this serves user autocomplete, it is answered by ClienteBusiness, and
                // its catch message names users instead of clients.
                Retorno<string> retornoCliente = new ClienteBusiness().SelectUsuarioEmpresaAutoComplete(IdEmpresa);
                if (retornoCliente.Sucesso)
                    retorno.Data = retornoCliente.Data;
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = retornoCliente.Mensagem;
                }

            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar usuários";
            }

            return retorno;
        }

        public Retorno<List<ClienteDTO>> SelectCliente(int IdEmpresa)
        {
            return new Retorno<List<ClienteDTO>>();
        }

        public Retorno InsertCliente(ClienteCadastroDTO cliente)
        {
            Retorno retorno = new Retorno();

            try
            {
                // The DTO goes into the ProcessoCadastroCliente constructor and Processar runs the
                // whole insert, so each client needs a new process object.
                Retorno retornoCliente = new ProcessoCadastroCliente(cliente).Processar();
                if (retornoCliente.Sucesso)
                {
                    retorno.Sucesso = retornoCliente.Sucesso;
                    retorno.Mensagem = "Cliente salvo com sucesso";
                }
                else
                {
                    // The process's failure message is dropped, so every failed insert reports
                    // this same fixed text.
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao incluir Cliente";
                }

            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao inserir cliente";
            }

            return retorno;

        }

        public Retorno AlterarCliente(ClienteCadastroDTO clienteDTO)
        {
            Retorno retorno = new Retorno();

            // The Context is created before the try, so the using disposes it whether the business
            // call succeeds, fails or throws. An exception raised while constructing the Context
            // is not caught here.
            using (Context db = new Context())
            {
                try
                {
                    // ClienteBusiness receives the Context opened above, so its database work for
                    // the update runs inside this using block.
                    Retorno retornoCliente = new ClienteBusiness().AlterarCliente(db, clienteDTO);
                    if (retornoCliente.Sucesso)
                    {
                        retorno.Sucesso = retornoCliente.Sucesso;
                        retorno.Mensagem = "Cliente alterado com sucesso";
                    }
                    else
                    {
                        // As with the insert, the business message is replaced by fixed text on
                        // failure.
                        retorno.Sucesso = false;
                        retorno.Mensagem = "Erro ao incluir Cliente";
                    }

                }
                catch (Exception)
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao inserir cliente";
                }
            }
            return retorno;

        }

        public Retorno<ClienteCadastroDTO> SelectClienteUpdate(int IdCliente)
        {
            Retorno<ClienteCadastroDTO> retorno = new Retorno<ClienteCadastroDTO>();
            try
            {
                // Loads one client as a ClienteCadastroDTO, the same type InsertCliente and
                // AlterarCliente accept, so the result can be edited and sent back through
                // AlterarCliente.
                Retorno<ClienteCadastroDTO> retornoCliente = new ClienteBusiness().SelectCliente(IdCliente);
                if (retornoCliente.Sucesso)
                    retorno.Data = retornoCliente.Data;
                else
                {
                    // Sucesso is forced to false; this matches the inner value because the branch
                    // runs only on failure.
                    retorno.Sucesso = false;
                    retorno.Mensagem = retornoCliente.Mensagem;
                }

            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar cliente";
            }

            return retorno;
        }

        public Retorno<List<ClienteDTO>> SelectClientePorUsuario(int IdUsuario, int IdEmpresa)
        {
            Retorno<List<ClienteDTO>> retorno = new Retorno<List<ClienteDTO>>();
            try
            {
                // This method takes the user id first and the company id second, the reverse of
                // SelectCarteiraCliente. Both pass their values on in the order they arrive.
                Retorno<List<ClienteDTO>> retornoCliente = new ClienteBusiness().SelectClientePorUsuario(IdUsuario, IdEmpresa);
                if (retornoCliente.Sucesso)
                    retorno.Data = retornoCliente.Data;
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = retornoCliente.Mensagem;
                }

            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao retornar a lista de clientes";
            }

            return retorno;
        }

        public Retorno<List<ClienteDTO>> SelectClientePorEmpresa(int IdEmpresa)
        {
            Retorno<List<ClienteDTO>> retorno = new Retorno<List<ClienteDTO>>();
            try
            {
                // Company-wide list with no user filter argument; the result shape is the same
                // List of ClienteDTO as the per-user query.
                Retorno<List<ClienteDTO>> retornoCliente = new ClienteBusiness().SelectClientePorEmpresa(IdEmpresa);
                if (retornoCliente.Sucesso)
                    retorno.Data = retornoCliente.Data;
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = retornoCliente.Mensagem;
                }

            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao retornar a lista de clientes";
            }

            return retorno;
        }

        public Retorno<List<ClienteDTO>> SelectCarteiraCliente(int IdEmpresa, int IdUsuario)
        {
            Retorno<List<ClienteDTO>> retorno = new Retorno<List<ClienteDTO>>();
            try
            {
                // Company id first, then user id, matching
                // SelectCarteiraClienteEmpresaAutoComplete but returning ClienteDTO objects
                // instead of a string.
                Retorno<List<ClienteDTO>> retornoCliente = new ClienteBusiness().SelectCarteiraCliente(IdEmpresa, IdUsuario);
                if (retornoCliente.Sucesso)
                    retorno.Data = retornoCliente.Data;
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = retornoCliente.Mensagem;
                }

            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao retornar a lista de clientes";
            }

            return retorno;
        }

        public Retorno<List<SegmentoDTO>> SelectComboSegmento(int IdEmpresa)
        {
            Retorno<List<SegmentoDTO>> retorno = new Retorno<List<SegmentoDTO>>();
            try
            {
                // Segment options come from ClienteBusiness, whereas bandeira and rede below each
                // use their own business class.
                Retorno<List<SegmentoDTO>> select = new ClienteBusiness().SelectComboSegmento(IdEmpresa);
                if (select.Sucesso)
                    retorno.Data = select.Data;
                else
                {
                    retorno.Sucesso = select.Sucesso;
                    retorno.Mensagem = select.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar Rede";
            }
            return retorno;
        }

        public Retorno<List<BandeiraDTO>> SelectComboBandeira(int IdEmpresa)
        {
            Retorno<List<BandeiraDTO>> retorno = new Retorno<List<BandeiraDTO>>();
            try
            {
                Retorno<List<BandeiraDTO>> select = new BandeiraBusiness().SelectComboBandeira(IdEmpresa);
                if (select.Sucesso)
                    retorno.Data = select.Data;
                else
                {
                    retorno.Sucesso = select.Sucesso;
                    retorno.Mensagem = select.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar bandeira";
            }
            return retorno;
        }

        public Retorno InsertUpdateBandeira(int idEmpresa, BandeiraDTO bandeira)
        {
            Retorno retorno = new Retorno();
            try
            {
                // A single call covers both insert and update; which one happens is decided inside
                // BandeiraBusiness, not by this wrapper.
                Retorno ins = new BandeiraBusiness().InsertUpdateBandeira(idEmpresa, bandeira);
                if (ins.Sucesso)
                {
                    // On success Data, Sucesso and Mensagem all pass through, so the caller sees
                    // the business layer's own confirmation text.
                    retorno.Data = ins.Data;
                    retorno.Sucesso = ins.Sucesso;
                    retorno.Mensagem = ins.Mensagem;
                }
                else
                {
                    // On failure the business message also reaches the caller; fixed text replaces
                    // it only when an exception is thrown.
                    retorno.Sucesso = ins.Sucesso;
                    retorno.Mensagem = ins.Mensagem;
                }

            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                // Exception details are dropped; only this text is returned.
                retorno.Mensagem = "Erro ao inserir bandeira";
            }
            return retorno;
        }

        public Retorno<List<RedeDTO>> SelectComboRede(int IdEmpresa)
        {
            Retorno<List<RedeDTO>> retorno = new Retorno<List<RedeDTO>>();
            try
            {
                // Rede options are loaded per company by RedeBusiness, following the same
                // copy-on-success, copy-on-failure pattern.
                Retorno<List<RedeDTO>> select = new RedeBusiness().SelectComboRede(IdEmpresa);
                if (select.Sucesso)
                    retorno.Data = select.Data;
                else
                {
                    retorno.Sucesso = select.Sucesso;
                    retorno.Mensagem = select.Mensagem;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao retornar Rede";
            }
            return retorno;
        }

        public Retorno InsertUpdateRede(int idEmpresa, RedeDTO rede)
        {
            Retorno retorno = new Retorno();
            try
            {
                // Insert-or-update for rede, decided inside RedeBusiness, with the same
                // pass-through of Data, Sucesso and Mensagem as InsertUpdateBandeira.
                Retorno ins = new RedeBusiness().InsertUpdateRede(idEmpresa, rede);
                if (ins.Sucesso)
                {
                    retorno.Data = ins.Data;
                    retorno.Sucesso = ins.Sucesso;
                    retorno.Mensagem = ins.Mensagem;
                }
                else
                {
                    // The business failure message is returned as is.
                    retorno.Sucesso = ins.Sucesso;
                    retorno.Mensagem = ins.Mensagem;
                }

            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao inserir rede";
            }
            return retorno;
        }
    }
}
