CREATE PROCEDURE [dbo].[SelectFormularioExterno]
    @IdEmpresa INT,
    @Tag NVARCHAR(200),
    @TipoCronograma INT
AS
BEGIN
    -- The public form of a schedule task: the company's active task whose QR code is @Tag (in an
    -- active schedule) with the active form the company sets for the schedule type
    -- @TipoCronograma (GraficoCronogramaFormulario), one row a question and criterion (a question
    -- without criteria: one row with none), in the questions' order.
    SELECT F.Nome AS Formulario, FC.IdEmpresa, FC.Id AS IdFacilitiesCronograma, T.Id AS IdFacilitiesCronogramaTarefa, T.QRCode,
           Q.Id AS IdQuestionario, Q.Nome AS Questionario, Q.Descricao, Q.IdTipoQuestionario, Q.Ordem, Q.Obrigatorio, Q.IdTipoIndicador,
           QC.Id AS IdQuestionarioCriterio, QC.IdCriterio, C.Nome AS Criterio, QC.Pontuacao, QC.Correta, QC.IdTipoCriterio
    FROM [dbo].[FacilitiesCronogramaTarefas] T
    INNER JOIN [dbo].[FacilitiesCronograma] FC ON FC.Id = T.IdFacilitiesCronograma
    INNER JOIN [dbo].[GraficoCronogramaFormulario] G ON G.IdEmpresa = FC.IdEmpresa AND G.TipoCronograma = @TipoCronograma AND G.Ativo = 1
    INNER JOIN [dbo].[Formulario] F ON F.Id = G.IdFormulario AND F.Ativo = 1
    INNER JOIN [dbo].[Questionario] Q ON Q.IdFormulario = F.Id AND Q.Ativo = 1
    LEFT JOIN [dbo].[QuestionarioCriterio] QC ON QC.IdQuestionario = Q.Id AND QC.Ativo = 1
    LEFT JOIN [dbo].[Criterio] C ON C.Id = QC.IdCriterio
    WHERE FC.IdEmpresa = @IdEmpresa
      AND FC.Ativo = 1
      AND T.Ativo = 1
      AND T.QRCode = @Tag
    ORDER BY Q.Ordem, Q.Id, QC.Id
END
