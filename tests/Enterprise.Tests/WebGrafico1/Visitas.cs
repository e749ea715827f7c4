using System;
using Enterprise.Tests.Dados;
using WellaNix.Avaliacoes;
using WellaNix.Cargos;
using WellaNix.Clientes;
using WellaNix.Formularios;
using WellaNix.Global;
using WellaNix.Produtos;
using WellaNix.Usuarios;
using ZenraVel.Enums;

namespace Enterprise.Tests.WebGrafico1
{
    /// <summary>
    /// A company of its own with one filial, its users, stores, planned agenda visits and the
    /// visits done (evaluations with their store check-in), written through the program's Context.
    /// </summary>
    public class Visitas
    {
        public const int Coaching = (int)EnumTipoFuncionalidade.Coaching;
        public const int Pesquisa = (int)EnumTipoFuncionalidade.Pesquisa;

        public Empresa Empresa { get; } = Cadastro.Empresa();
        public Filial Filial { get; }

        public Visitas()
        {
            Filial = Cadastro.Salvar(new Filial { Codigo = "F1", Nome = Cadastro.Unico("Filial "), Descricao = "Filial", IdEmpresa = Empresa.Id });
        }

        /// <summary>A user of the company's filial, with a current cargo of the given type when one is named.</summary>
        public Usuario Usuario(EnumTipoCargo? tipoCargo = null, Usuario superior = null)
        {
            var usuario = Cadastro.Usuario(Empresa, "s");
            Cadastro.Salvar(new UsuarioFilial { IdUsuario = usuario.Id, IdFilial = Filial.Id });
            if (tipoCargo != null)
            {
                var cargo = Cadastro.Salvar(new Cargo { Nome = Cadastro.Unico(tipoCargo + " "), IdTipoCargo = (int)tipoCargo, IdEmpresa = Empresa.Id });
                Cadastro.Salvar(new UsuarioCargo { IdUsuario = usuario.Id, IdCargo = cargo.Id, DataInicio = DateTime.Today.AddYears(-1) });
            }
            if (superior != null)
                Cadastro.Salvar(new UsuarioHierarquia { IdUsuario = usuario.Id, IdSuperior = superior.Id });
            return usuario;
        }

        public Cliente Cliente(Bandeira bandeira = null)
        {
            return Cadastro.Salvar(new Cliente { Nome = Cadastro.Unico("Loja "), IdEmpresa = Empresa.Id, IdBandeira = bandeira?.Id });
        }

        /// <summary>The store in the user's agenda of that day.</summary>
        public Agenda Planejar(Usuario usuario, Cliente cliente, DateTime dia)
        {
            var agenda = Cadastro.Salvar(new Agenda { IdUsuario = usuario.Id, DataReferencia = dia, IdTipoFuncionalidade = (int)EnumTipoFuncionalidade.Agenda });
            var carteira = Cadastro.Salvar(new UsuarioCliente { IdUsuario = usuario.Id, IdCliente = cliente.Id });
            Cadastro.Salvar(new UsuarioClienteAgenda { IdUsuarioCliente = carteira.Id, IdAgenda = agenda.Id, OrdemVisita = 1, IdTipoAgendaRoteiro = (int)EnumTipoAgendaRoteiro.AgendaDiaria });
            return agenda;
        }

        /// <summary>An evaluation of the given type (Coaching or Pesquisa) that the user did in the store, checking in at that time and out minutos later.</summary>
        public AvaliacaoCliente Visitar(Usuario usuario, Cliente cliente, DateTime checkIn, int minutos, int tipo = Pesquisa, bool noRaio = true, Usuario avaliado = null, decimal nota = 0)
        {
            var avaliacao = Cadastro.Salvar(new Avaliacao
            {
                IdEmpresa = Empresa.Id, IdFilial = Filial.Id, IdExecutor = usuario.Id, IdAvaliado = avaliado?.Id, IdPromotor = avaliado?.Id,
                IdTipoAvaliacao = tipo, Nota = nota, DataRealizacao = checkIn, DataEnvio = checkIn, GUID = Guid.NewGuid().ToString(),
            });
            var status = noRaio ? (int)EnumTipoStatusLocalizacao.Aderente : (int)EnumTipoStatusLocalizacao.ProtocoloPendente;
            return Cadastro.Salvar(new AvaliacaoCliente
            {
                IdAvaliacao = avaliacao.Id, IdCliente = cliente.Id, CheckIn = checkIn, CheckOut = checkIn.AddMinutes(minutos),
                IdTipoStatusLocalizacaoIn = status, IdTipoStatusLocalizacaoOut = status,
            });
        }

        public Marca Marca()
        {
            return Cadastro.Salvar(new Marca { Nome = Cadastro.Unico("Marca "), Descricao = "Marca", IdEmpresa = Empresa.Id });
        }

        public Categoria Categoria()
        {
            return Cadastro.Salvar(new Categoria { Nome = Cadastro.Unico("Categoria "), Descricao = "Categoria", IdEmpresa = Empresa.Id });
        }

        /// <summary>A product of the company of that brand (a new one when none is given), in a category of its own.</summary>
        public Produto Produto(Marca marca = null)
        {
            var sub = Cadastro.Salvar(new SubCategoria { Nome = Cadastro.Unico("Sub "), Descricao = "Sub", IdCategoria = Categoria().Id });
            return Cadastro.Salvar(new Produto { Nome = Cadastro.Unico("Produto "), IdEmpresa = Empresa.Id, IdMarca = (marca ?? Marca()).Id, IdSubCategoria = sub.Id, IdTipoProduto = (int)EnumTipoProduto.Proprio });
        }

        /// <summary>A form of the company of that type, with one question in a step of its own.</summary>
        public Questionario Questionario(EnumTipoFormulario tipo, TipoIndicador indicador = null)
        {
            var formulario = Cadastro.Salvar(new Formulario { Nome = Cadastro.Unico("Formulário "), IdEmpresa = Empresa.Id, IdTipoFormulario = (int)tipo });
            var passo = Cadastro.Salvar(new Passo { Nome = Cadastro.Unico("Passo ") });
            return Cadastro.Salvar(new Questionario { Nome = Cadastro.Unico("Pergunta "), IdFormulario = formulario.Id, IdPasso = passo.Id, IdTipoQuestionario = (int)EnumTipoQuestionario.Padrao, IdTipoIndicador = indicador?.Id });
        }

        /// <summary>The answer to the question in that store visit.</summary>
        public AvaliacaoClienteQuestionario Responder(AvaliacaoCliente visita, Questionario questionario, decimal nota = 0)
        {
            return Cadastro.Salvar(new AvaliacaoClienteQuestionario { IdAvaliacao = visita.IdAvaliacao, IdAvaliacaoCliente = visita.Id, IdQuestionario = questionario.Id, IdTipoIndicador = questionario.IdTipoIndicador, Nota = nota });
        }
    }
}
