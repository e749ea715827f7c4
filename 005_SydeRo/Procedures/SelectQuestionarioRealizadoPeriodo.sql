CREATE PROCEDURE [dbo].[SelectQuestionarioRealizadoPeriodo]
    @IdUsuario INT
AS
BEGIN
    -- The questionnaires the user answered for each client within the active periodicity of the
    -- questionnaire that holds today, with the criterion answered, its type and the periodicity's
    -- frequency type as Tipo.
    SELECT DISTINCT Q.IdFormulario, ACQ.IdQuestionario, AC.IdCliente, ACQ.IdCriterio, QC.IdTipoCriterio, QP.IdTipoFrequencia AS Tipo
    FROM [dbo].[Avaliacao] A
    INNER JOIN [dbo].[AvaliacaoCliente] AC ON AC.IdAvaliacao = A.Id
    INNER JOIN [dbo].[AvaliacaoClienteQuestionario] ACQ ON ACQ.IdAvaliacaoCliente = AC.Id
    INNER JOIN [dbo].[Questionario] Q ON Q.Id = ACQ.IdQuestionario
    INNER JOIN [dbo].[QuestionarioPeriodicidade] QP ON QP.IdQuestionario = Q.Id
    LEFT JOIN [dbo].[QuestionarioCriterio] QC ON QC.IdQuestionario = ACQ.IdQuestionario AND QC.IdCriterio = ACQ.IdCriterio AND QC.Ativo = 1
    WHERE A.IdExecutor = @IdUsuario
      AND A.Ativo = 1
      AND AC.Ativo = 1
      AND ACQ.Ativo = 1
      AND QP.Ativo = 1
      AND GETDATE() BETWEEN QP.DataInicio AND QP.DataTermino
      AND A.DataRealizacao BETWEEN QP.DataInicio AND QP.DataTermino
    ORDER BY Q.IdFormulario, ACQ.IdQuestionario, AC.IdCliente
END
