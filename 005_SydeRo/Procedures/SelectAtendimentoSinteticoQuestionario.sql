CREATE PROCEDURE [dbo].[SelectAtendimentoSinteticoQuestionario]
    @IdAtendimento INT
AS
BEGIN
    -- The answers of one service (Atendimento), in question order.
    SELECT AD.Id, QU.Nome AS Questionario, AD.Resposta, AD.Correta
    FROM [dbo].[AtendimentoDetalhe] AD
    INNER JOIN [dbo].[Questionario] QU ON QU.Id = AD.IdQuestionario
    WHERE AD.IdAtendimento = @IdAtendimento AND AD.Ativo = 1
    ORDER BY QU.Ordem, AD.Id
END
