CREATE PROCEDURE [dbo].[SelectAtendimentoSinteticoCriterioAcao]
    @IdAtendimento INT
AS
BEGIN
    -- The answers of one service (Atendimento) given on a criterion, with the action noted.
    SELECT AD.Id, QU.Nome AS Questionario, CR.Nome AS Criterio, AD.Resposta, AD.RespostaAcao
    FROM [dbo].[AtendimentoDetalhe] AD
    INNER JOIN [dbo].[Questionario] QU ON QU.Id = AD.IdQuestionario
    INNER JOIN [dbo].[Criterio] CR ON CR.Id = AD.IdCriterio
    WHERE AD.IdAtendimento = @IdAtendimento AND AD.Ativo = 1
    ORDER BY QU.Ordem, AD.Id
END
