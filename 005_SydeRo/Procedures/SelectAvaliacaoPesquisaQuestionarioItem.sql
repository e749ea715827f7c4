CREATE PROCEDURE [dbo].[SelectAvaliacaoPesquisaQuestionarioItem]
    @IdAvaliacao INT,
    @IdEmpresa INT
AS
BEGIN
    -- The answers of one evaluation of the company: form, question, answer, criterion and grade.
    SELECT Q.Id AS IdAvaliacaoClienteQuestionario, F.Nome AS Formulario, QU.Nome AS Questionario, Q.Resposta,
           CR.Nome AS Criterio, Q.Nota
    FROM [dbo].[AvaliacaoClienteQuestionario] Q
    INNER JOIN [dbo].[Avaliacao] A ON A.Id = Q.IdAvaliacao
    INNER JOIN [dbo].[Questionario] QU ON QU.Id = Q.IdQuestionario
    INNER JOIN [dbo].[Formulario] F ON F.Id = QU.IdFormulario
    LEFT JOIN [dbo].[Criterio] CR ON CR.Id = Q.IdCriterio
    WHERE Q.IdAvaliacao = @IdAvaliacao AND A.IdEmpresa = @IdEmpresa AND Q.Ativo = 1
    ORDER BY QU.Ordem, Q.Id
END
