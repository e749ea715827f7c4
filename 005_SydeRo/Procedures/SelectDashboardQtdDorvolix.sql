CREATE PROCEDURE [dbo].[SelectDashboardQtdDorvolix]
    @IdEmpresa INT,
    @IdUsuario INT
AS
BEGIN
    -- The company's dashboard counters (Nome, Qtde): its active students ('Alunos'), the students'
    -- plans in force today ('Planos ativos': started, not ended nor deactivated) and the defaulting
    -- students ('Inadimplentes': an installment past its due date neither paid, 8500, nor cancelled,
    -- 8502).
    SELECT N'Alunos' AS Nome, (SELECT COUNT(*) FROM [dbo].[Aluno] AL WHERE AL.IdEmpresa = @IdEmpresa AND AL.Ativo = 1) AS Qtde,
           CAST(NULL AS VARCHAR(50)) AS ClassFont, CAST(NULL AS VARCHAR(50)) AS Layout
    UNION ALL
    SELECT N'Planos ativos', (SELECT COUNT(*) FROM [dbo].[AlunoPlanoSports] AP INNER JOIN [dbo].[Aluno] AL ON AL.Id = AP.IdAluno
                              WHERE AL.IdEmpresa = @IdEmpresa AND AP.Ativo = 1 AND AP.DataDesativado IS NULL
                                AND CAST(AP.DataInicio AS DATE) <= CAST(GETDATE() AS DATE)
                                AND (AP.DataTermino IS NULL OR CAST(AP.DataTermino AS DATE) >= CAST(GETDATE() AS DATE))), NULL, NULL
    UNION ALL
    SELECT N'Inadimplentes', (SELECT COUNT(DISTINCT VS.IdAluno) FROM [dbo].[FluxoCaixa] FX
                              INNER JOIN [dbo].[VendaSports] VS ON VS.Id = FX.IdVendaSports
                              WHERE FX.IdEmpresa = @IdEmpresa
                                AND FX.Ativo = 1
                                AND FX.IdTipoStatusPagamento NOT IN (8500, 8502)
                                AND CAST(FX.DataVencimento AS DATE) < CAST(GETDATE() AS DATE)), NULL, NULL
END
