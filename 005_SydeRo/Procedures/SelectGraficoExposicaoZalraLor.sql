CREATE PROCEDURE [dbo].[SelectGraficoExposicaoZalraLor]

AS
BEGIN
    -- Shelf exposure per brand (Labels, by name; Indicador 'Exposição'): the brand's fronts over the
    -- shelf's total fronts of its items, in % (Datas), in the share forms (form type SharedeGondola,
    -- 405) of all the active evaluations.
    SELECT P.Labels, N'Exposição' AS Indicador, CAST(100.0 * SUM(P.FrenteProduto) / NULLIF(SUM(P.TotalFrente), 0) AS DECIMAL(18, 2)) AS Datas, CAST(NULL AS VARCHAR(20)) AS CorPrimaria
    FROM (SELECT M.Id, M.Nome AS Labels, I.FrenteProduto, I.TotalFrente
          FROM [dbo].[AvaliacaoClienteQuestionarioItem] I
          INNER JOIN [dbo].[AvaliacaoClienteQuestionario] Q ON Q.Id = I.IdAvaliacaoClienteQuestionario
          INNER JOIN [dbo].[Questionario] QU ON QU.Id = Q.IdQuestionario
          INNER JOIN [dbo].[Formulario] F ON F.Id = QU.IdFormulario
          INNER JOIN [dbo].[Avaliacao] A ON A.Id = Q.IdAvaliacao
          INNER JOIN [dbo].[Marca] M ON M.Id = I.IdMarca
          WHERE I.Ativo = 1
            AND F.IdTipoFormulario = 405
            AND A.Ativo = 1) P
    GROUP BY P.Id, P.Labels
    ORDER BY P.Labels, P.Id
END
