CREATE PROCEDURE [dbo].[SelectComplementoGraficoProgressoPadrao]
    @IdEmpresa INT,
    @IdUsuario INT
AS
BEGIN
    -- One row for this month: the coachings (evaluations of type Coaching, 901) and the surveys
    -- (type Pesquisa, 902) done in the company by the user, each with the share of the
    -- month's goals that they reach ('50%'; goals of type Coaching, 1900, and Pesquisa, 1901).
    SELECT C.QtdeCoaching, CAST(ISNULL(100 * C.QtdeCoaching / NULLIF(C.MetaCoaching, 0), 0) AS VARCHAR(10)) + '%' AS PorcentagemCoaching,
           C.QtdePesquisa, CAST(ISNULL(100 * C.QtdePesquisa / NULLIF(C.MetaPesquisa, 0), 0) AS VARCHAR(10)) + '%' AS PorcentagemPesquisa
    FROM (SELECT (SELECT COUNT(*) FROM [dbo].[Avaliacao] A
                  WHERE A.IdEmpresa = @IdEmpresa AND A.Ativo = 1 AND A.IdTipoAvaliacao = 901 AND A.IdExecutor = @IdUsuario
                    AND YEAR(A.DataRealizacao) = YEAR(GETDATE()) AND MONTH(A.DataRealizacao) = MONTH(GETDATE())) AS QtdeCoaching,
                 (SELECT COUNT(*) FROM [dbo].[Avaliacao] A
                  WHERE A.IdEmpresa = @IdEmpresa AND A.Ativo = 1 AND A.IdTipoAvaliacao = 902 AND A.IdExecutor = @IdUsuario
                    AND YEAR(A.DataRealizacao) = YEAR(GETDATE()) AND MONTH(A.DataRealizacao) = MONTH(GETDATE())) AS QtdePesquisa,
                 (SELECT SUM(M.ValorMeta) FROM [dbo].[Meta] M
                  WHERE M.IdEmpresa = @IdEmpresa AND M.Ativo = 1 AND M.IdTipoMeta = 1900 AND M.IdUsuario = @IdUsuario
                    AND YEAR(M.DataReferencia) = YEAR(GETDATE()) AND MONTH(M.DataReferencia) = MONTH(GETDATE())) AS MetaCoaching,
                 (SELECT SUM(M.ValorMeta) FROM [dbo].[Meta] M
                  WHERE M.IdEmpresa = @IdEmpresa AND M.Ativo = 1 AND M.IdTipoMeta = 1901 AND M.IdUsuario = @IdUsuario
                    AND YEAR(M.DataReferencia) = YEAR(GETDATE()) AND MONTH(M.DataReferencia) = MONTH(GETDATE())) AS MetaPesquisa) C
END
