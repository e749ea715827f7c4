/*
 * Kinds of returned JSON payload, coded 1200 through 1225, consecutive and without gaps; each
 * payload kind has exactly one code.
 */
namespace ZenraVel.Enums
{
    public enum EnumTipoJsonRetorno
    {
        Avaliacao = 1200,
        LocalizacaoUsuario = 1201,
        QuizInterativo = 1202,
        Deslocamento = 1203,
        Sincronismo = 1204,
        RotaResposta = 1205,
        ClienteProspeccao = 1206,
        Pedido = 1207,
        Logistica = 1208,
        UpdateCliente = 1209,
        AgendaJustificativa = 1210,
        Chamado = 1211,
        AgendaUsuario = 1212,
        Atendimento = 1213,
        AtividadeProcesso = 1214,
        Humor = 1215,
        Notificacao = 1216,
        RotaJustificativa = 1217,
        Lead = 1218,
        HistoricoLead = 1219,
        ProgressoEtapaModuloCurso = 1220,
        LeadArquivo = 1221,
        ImagemPerfilAppAluno = 1222,
        SolicitacaoMaterial = 1223,
        AvaliacaoFacilities = 1224,
        /// <summary>
        /// This last member has no trailing comma, so a new kind needs a comma here first and would
        /// take code 1226.
        /// </summary>
        MetodologiaLeitura = 1225
    }
}
