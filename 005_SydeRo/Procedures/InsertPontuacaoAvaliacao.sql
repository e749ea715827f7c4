CREATE PROCEDURE [dbo].[InsertPontuacaoAvaliacao]
    @IdUsuario INT,
    @IdAvaliacao INT,
    @IdEmpresa INT,
    @IdCliente INT
AS
BEGIN
    -- The game points the user earns at the client in the company's evaluation: one row per
    -- active answer there whose chosen option is worth game points (QuestionarioCriterio.PontuacaoGame),
    -- dated as the evaluation was made.
    INSERT INTO [dbo].[PontuacaoGameUsuario] (IdUsuario, IdQuestionarioCriterio, IdAvaliacaoCliente, Pontuacao, DataReferencia, Ativo, DataInclusao)
    SELECT @IdUsuario, QC.Id, AC.Id, QC.PontuacaoGame, A.DataRealizacao, 1, GETDATE()
    FROM [dbo].[Avaliacao] A
    INNER JOIN [dbo].[AvaliacaoCliente] AC ON AC.IdAvaliacao = A.Id AND AC.IdCliente = @IdCliente AND AC.Ativo = 1
    INNER JOIN [dbo].[AvaliacaoClienteQuestionario] R ON R.IdAvaliacaoCliente = AC.Id AND R.Ativo = 1
    INNER JOIN [dbo].[QuestionarioCriterio] QC ON QC.IdQuestionario = R.IdQuestionario AND QC.IdCriterio = R.IdCriterio AND QC.Ativo = 1
    WHERE A.Id = @IdAvaliacao
      AND A.IdEmpresa = @IdEmpresa
      AND QC.PontuacaoGame > 0
END
