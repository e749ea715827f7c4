CREATE PROCEDURE [dbo].[SelectAvaliacaoImovelRetorno]
    @IdAvaliacaoImovel INT,
    @IdEmpresa INT
AS
BEGIN
    -- The company's property evaluation: how many questionnaire answers it holds, with its
    -- observation as the message.
    SELECT A.Id, A.Ativo, A.Id AS IdAvaliacaoImovel, A.Observacao AS Mensagem,
           (SELECT COUNT(Q.Id) FROM [dbo].[AvaliacaoImovelClienteQuestionario] Q
            WHERE Q.IdAvaliacaoImovel = A.Id AND Q.Ativo = 1) AS TotalRespondido
    FROM [dbo].[AvaliacaoImovel] A
    WHERE A.Id = @IdAvaliacaoImovel
      AND A.IdEmpresa = @IdEmpresa
END
