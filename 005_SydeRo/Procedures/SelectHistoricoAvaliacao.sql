CREATE PROCEDURE [dbo].[SelectHistoricoAvaliacao]
    @IdEmpresa INT,
    @IdUsuarioLogado INT
AS
BEGIN
    -- The client visits of the company's evaluations made by the logged user, newest first, one
    -- row per answered questionnaire: the visit (PDV coaching 2303 for a coaching evaluation,
    -- else PDV survey 2304) with the client's name, date, observation and grade, and as detail
    -- the questionnaire's name and the answer.
    SELECT AC.Id AS IdReferencia, C.Nome, A.DataRealizacao AS Data, A.Observacao, AC.Nota,
           CASE WHEN A.IdTipoAvaliacao = 901 THEN 2303 ELSE 2304 END AS IdTipoHistorico,
           AC.IdCliente, A.IdExecutor AS IdUsuario, Q.Nome AS NomeDetalhe, ISNULL(ACQ.Resposta, CR.Nome) AS DescricaoDetalhe
    FROM [dbo].[Avaliacao] A
    INNER JOIN [dbo].[AvaliacaoCliente] AC ON AC.IdAvaliacao = A.Id AND AC.Ativo = 1
    LEFT JOIN [dbo].[Cliente] C ON C.Id = AC.IdCliente
    LEFT JOIN [dbo].[AvaliacaoClienteQuestionario] ACQ ON ACQ.IdAvaliacaoCliente = AC.Id AND ACQ.Ativo = 1
    LEFT JOIN [dbo].[Questionario] Q ON Q.Id = ACQ.IdQuestionario
    LEFT JOIN [dbo].[Criterio] CR ON CR.Id = ACQ.IdCriterio
    WHERE A.IdEmpresa = @IdEmpresa
      AND A.IdExecutor = @IdUsuarioLogado
      AND A.Ativo = 1
    ORDER BY A.DataRealizacao DESC, AC.Id, Q.Ordem
END
