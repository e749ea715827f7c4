CREATE PROCEDURE [dbo].[SelectRetornoResultadoPDVIdeal]
    @IdAvaliacao INT,
    @IdEmpresa INT
AS
BEGIN
    -- The company's evaluation's ideal point-of-sale result: its grade (IdTipo 2) and the grade of
    -- each answer to its PDV Ideal forms (form type 409; IdTipo 1), grouped by the answer's
    -- indicator (0 and "PDV Ideal" when it has none), in the questions' order.
    SELECT 2 AS IdTipo, A.Id AS IdAvaliacao, 0 AS IdIndicador, NULL AS IdTipoIndicador, 'Nota' AS Descricao, NULL AS Nome, A.Nota AS Valor, 1 AS Ordem
    FROM [dbo].[Avaliacao] A
    WHERE A.Id = @IdAvaliacao
      AND A.IdEmpresa = @IdEmpresa
    UNION ALL
    SELECT 1, A.Id, ISNULL(R.IdTipoIndicador, 0), R.IdTipoIndicador, ISNULL(TI.Nome, 'PDV Ideal'), Q.Nome, R.Nota, Q.Ordem
    FROM [dbo].[AvaliacaoClienteQuestionario] R
    INNER JOIN [dbo].[Avaliacao] A ON A.Id = R.IdAvaliacao
    INNER JOIN [dbo].[Questionario] Q ON Q.Id = R.IdQuestionario
    INNER JOIN [dbo].[Formulario] F ON F.Id = Q.IdFormulario
    LEFT JOIN [dbo].[TipoIndicador] TI ON TI.Id = R.IdTipoIndicador
    WHERE R.IdAvaliacao = @IdAvaliacao
      AND A.IdEmpresa = @IdEmpresa
      AND R.Ativo = 1
      AND F.IdTipoFormulario = 409
    ORDER BY IdTipo, Ordem
END
