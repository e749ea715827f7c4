using System;
using System.Data;
using System.Linq;
using Enterprise.Tests.Dados;
using WellaNix.Avaliacoes;
using WellaNix.Cargos;
using WellaNix.Clientes;
using WellaNix.Formularios;
using WellaNix.Global;
using WellaNix.PontoEletronico;
using WellaNix.Usuarios;
using ZenraVel.Enums;

namespace Enterprise.Tests.WebRelatorio3
{
    /// <summary>
    /// A company of its own with one filial and one promoter cargo, its users (named in order by a
    /// letter after a common prefix), stores, agenda days, store visits, absences and clock notes,
    /// written through the program's Context.
    /// </summary>
    public class Equipe
    {
        public Empresa Empresa { get; } = Cadastro.Empresa();
        public Filial Filial { get; }
        public Cargo Cargo { get; }
        public string Prefixo { get; } = Cadastro.Unico("Equipe ");
        public int E => Empresa.Id;
        readonly JsonRetorno json = Cadastro.Salvar(new JsonRetorno { Json = "{}", IdTipoJsonRetorno = 1203 });

        public Equipe()
        {
            Filial = Cadastro.Salvar(new Filial { Codigo = "F1", Nome = Cadastro.Unico("Filial "), Descricao = "Filial", IdEmpresa = E });
            Cargo = Cadastro.Salvar(new Cargo { Nome = Cadastro.Unico("Promotor "), IdTipoCargo = (int)EnumTipoCargo.Promotor, IdEmpresa = E });
        }

        /// <summary>A user named prefix + letra, of the filial and the promoter cargo unless told otherwise.</summary>
        public Usuario Usuario(string letra, bool naFilial = true, Usuario superior = null)
        {
            var usuario = Cadastro.Salvar(new Usuario { Nome = Prefixo + letra, Login = Cadastro.Unico("login"), Senha = "s", Imagem = letra + ".png", IdEmpresa = E, IdCompanhia = Empresa.IdCompanhia });
            if (naFilial)
            {
                Cadastro.Salvar(new UsuarioFilial { IdUsuario = usuario.Id, IdFilial = Filial.Id });
                Cadastro.Salvar(new UsuarioCargo { IdUsuario = usuario.Id, IdCargo = Cargo.Id, DataInicio = DateTime.Today.AddYears(-1) });
            }
            if (superior != null)
                Cadastro.Salvar(new UsuarioHierarquia { IdUsuario = usuario.Id, IdSuperior = superior.Id });
            return usuario;
        }

        public Cliente Loja(string nome)
        {
            return Cadastro.Cliente(new Cliente { Nome = Prefixo + nome, Logo = nome + ".jpg", Latitude = -23.9, Longitude = -46.3, IdEmpresa = E }, "Rua A", "1", "Centro", "Santos", "SP");
        }

        public Agenda Agenda(Usuario usuario, DateTime dia)
        {
            return Cadastro.Salvar(new Agenda { IdUsuario = usuario.Id, DataReferencia = dia, IdTipoFuncionalidade = (int)EnumTipoFuncionalidade.Agenda });
        }

        /// <summary>The store in the agenda day, in that visit order.</summary>
        public UsuarioClienteAgenda Planejar(Agenda agenda, Cliente loja, int ordem)
        {
            var carteira = Cadastro.Salvar(new UsuarioCliente { IdUsuario = agenda.IdUsuario, IdCliente = loja.Id });
            return Cadastro.Salvar(new UsuarioClienteAgenda { IdUsuarioCliente = carteira.Id, IdAgenda = agenda.Id, OrdemVisita = ordem, IdTipoAgendaRoteiro = (int)EnumTipoAgendaRoteiro.AgendaDiaria });
        }

        /// <summary>A survey the user did in the store, checking in at that time and out minutos later.</summary>
        public AvaliacaoCliente Visitar(Usuario usuario, Cliente loja, DateTime checkIn, int minutos = 30)
        {
            var avaliacao = Cadastro.Salvar(new Avaliacao
            {
                IdEmpresa = E, IdFilial = Filial.Id, IdExecutor = usuario.Id, IdCargoExecutor = Cargo.Id, IdPromotor = usuario.Id, IdTipoAvaliacao = (int)EnumTipoFuncionalidade.Pesquisa,
                DataRealizacao = checkIn, DataEnvio = checkIn, GUID = Guid.NewGuid().ToString(),
            });
            return Cadastro.Salvar(new AvaliacaoCliente { IdAvaliacao = avaliacao.Id, IdCliente = loja.Id, CheckIn = checkIn, CheckOut = checkIn.AddMinutes(minutos) });
        }

        /// <summary>The answer given in the visit to the one question of a new form of that type.</summary>
        public AvaliacaoClienteQuestionario Responder(AvaliacaoCliente visita, EnumTipoFormulario tipo, string resposta, decimal nota = 0)
        {
            var formulario = Cadastro.Salvar(new Formulario { Nome = Cadastro.Unico("Formulário "), IdEmpresa = E, IdTipoFormulario = (int)tipo });
            var passo = Cadastro.Salvar(new Passo { Nome = Cadastro.Unico("Passo ") });
            var pergunta = Cadastro.Salvar(new Questionario { Nome = Cadastro.Unico("Pergunta "), IdFormulario = formulario.Id, IdPasso = passo.Id, IdTipoQuestionario = (int)EnumTipoQuestionario.Padrao });
            return Cadastro.Salvar(new AvaliacaoClienteQuestionario { IdAvaliacao = visita.IdAvaliacao, IdAvaliacaoCliente = visita.Id, IdQuestionario = pergunta.Id, Resposta = resposta, Nota = nota, GUID = Guid.NewGuid().ToString() });
        }

        public UsuarioAfastamento Afastar(Usuario usuario, DateTime dia, TipoUsuarioAfastamento tipo)
        {
            return Cadastro.Salvar(new UsuarioAfastamento { IdUsuario = usuario.Id, DataInicio = dia.AddDays(-1), DataFim = dia.AddDays(1), IdTipoUsuarioAfastamento = tipo.Id, Observacao = "Atestado" });
        }

        /// <summary>The user's clock notes of that day (turno start and end at the given times).</summary>
        public void Ponto(Usuario usuario, DateTime dia, params string[] horas)
        {
            var data = dia.ToString("yyyyMMdd");
            var deslocamento = Cadastro.Salvar(new Deslocamento { IdUsuario = usuario.Id, DataReferencia = data, GUID = Guid.NewGuid().ToString(), IdJsonRetorno = json.Id, IdTipoStatusAprovacao = 6400 });
            for (int i = 0; i < horas.Length; i++)
                Cadastro.Salvar(new LocalIntermediario { IdDeslocamento = deslocamento.Id, Data = data, Hora = horas[i], Latitude = -23.5, Longitude = -46.6, IdTipoApontamento = 3400, IdTipoLocalIntermediario = i == 0 ? 3500 : 3501, IdStatusLocalIntermediario = 3600 });
        }

        public LocalizacaoUsuarioNovo Localizar(Usuario usuario, DateTime quando, EnumTipoLocalizacao tipo, Cliente loja = null)
        {
            var localizacao = Cadastro.Salvar(new LocalizacaoUsuarioNovo { IdEmpresa = E, IdUsuario = usuario.Id, IdJsonRetorno = json.Id, Latitude = -23.1, Longitude = -46.1, StatusBateria = "80%", StatusRede = "4G", GPS = true, IdTipoLocalizacao = (int)tipo, IdCliente = loja?.Id, NomeEquipamento = "Moto G" });
            using (var contexto = new SydeRo.Context())
            {
                contexto.Set<LocalizacaoUsuarioNovo>().Find(localizacao.Id).DataInclusao = quando;
                contexto.SaveChanges();
            }
            return localizacao;
        }

        /// <summary>One column of a report's first table, as text.</summary>
        public static string[] Coluna(DataSet ds, string coluna)
        {
            return ds.Tables[0].Rows.Cast<DataRow>().Select(r => Convert.ToString(r[coluna])).ToArray();
        }

        /// <summary>The given columns of each row of a report's first table, joined by spaces (numbers as invariant text).</summary>
        public static string[] Linhas(DataSet ds, params string[] colunas)
        {
            return ds.Tables[0].Rows.Cast<DataRow>().Select(r => string.Join(" ", colunas.Select(c => string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}", r[c])))).ToArray();
        }
    }
}
