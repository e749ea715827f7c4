CREATE PROCEDURE [dbo].[SelectPorcentagemMetaRealCoaching]
    @IdEmpresa INT,
    @IdUsuario INT,
    @IdDiretoria VARCHAR(MAX) = NULL,
    @IdRegional VARCHAR(MAX) = NULL,
    @IdFilial VARCHAR(MAX) = NULL,
    @IdDiretor VARCHAR(MAX) = NULL,
    @IdGerenteRegional VARCHAR(MAX) = NULL,
    @IdGerenteFilial VARCHAR(MAX) = NULL,
    @IdSupervisor VARCHAR(MAX) = NULL,
    @IdPromotor VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- Per month of the period with coaching goals (Meta of type Coaching, 1900), the share (%)
    -- of the goal reached by the coachings done (evaluations of type Coaching, 901) that month,
    -- against the ideal of 100%.
    -- The lists (ids joined by commas, NULL for all) narrow the evaluations by their diretoria,
    -- regional, filial, diretor, gerentes, supervisor and promotor.
    -- The goals are narrowed by their regional and filial.
    SELECT M.NumMes, RIGHT('0' + CAST(M.NumMes AS VARCHAR(2)), 2) + '/' + CAST(M.Ano AS VARCHAR(4)) AS Meses,
           CAST(100 * M.Realizado / NULLIF(M.Meta, 0) AS INT) AS Valor, 100 AS Ideal
    FROM (SELECT M.Ano, M.NumMes, M.Meta,
                 (SELECT COUNT(*)
                  FROM [dbo].[Avaliacao] A
                  WHERE A.IdEmpresa = @IdEmpresa
                    AND A.Ativo = 1
                    AND CAST(A.DataRealizacao AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
                    AND (@IdDiretoria IS NULL OR ',' + @IdDiretoria + ',' LIKE '%,' + CAST(A.IdDiretoria AS VARCHAR(10)) + ',%')
                    AND (@IdRegional IS NULL OR ',' + @IdRegional + ',' LIKE '%,' + CAST(A.IdRegional AS VARCHAR(10)) + ',%')
                    AND (@IdFilial IS NULL OR ',' + @IdFilial + ',' LIKE '%,' + CAST(A.IdFilial AS VARCHAR(10)) + ',%')
                    AND (@IdDiretor IS NULL OR ',' + @IdDiretor + ',' LIKE '%,' + CAST(A.IdDiretor AS VARCHAR(10)) + ',%')
                    AND (@IdGerenteRegional IS NULL OR ',' + @IdGerenteRegional + ',' LIKE '%,' + CAST(A.IdGerenteRegional AS VARCHAR(10)) + ',%')
                    AND (@IdGerenteFilial IS NULL OR ',' + @IdGerenteFilial + ',' LIKE '%,' + CAST(A.IdGerenteFilial AS VARCHAR(10)) + ',%')
                    AND (@IdSupervisor IS NULL OR ',' + @IdSupervisor + ',' LIKE '%,' + CAST(A.IdSupervisor AS VARCHAR(10)) + ',%')
                    AND (@IdPromotor IS NULL OR ',' + @IdPromotor + ',' LIKE '%,' + CAST(A.IdPromotor AS VARCHAR(10)) + ',%')
                    AND A.IdTipoAvaliacao = 901
                    AND YEAR(A.DataRealizacao) = M.Ano AND MONTH(A.DataRealizacao) = M.NumMes) AS Realizado
          FROM (SELECT YEAR(M.DataReferencia) AS Ano, MONTH(M.DataReferencia) AS NumMes, SUM(M.ValorMeta) AS Meta
                FROM [dbo].[Meta] M
                WHERE M.IdEmpresa = @IdEmpresa
                  AND M.Ativo = 1
                  AND M.IdTipoMeta = 1900
                  AND CAST(M.DataReferencia AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
                  AND (@IdRegional IS NULL OR ',' + @IdRegional + ',' LIKE '%,' + CAST(M.IdRegional AS VARCHAR(10)) + ',%')
                  AND (@IdFilial IS NULL OR ',' + @IdFilial + ',' LIKE '%,' + CAST(M.IdFilial AS VARCHAR(10)) + ',%')
                GROUP BY YEAR(M.DataReferencia), MONTH(M.DataReferencia)) M) M
    ORDER BY M.Ano, M.NumMes
END
