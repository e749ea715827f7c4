CREATE PROCEDURE [dbo].[SelectAvaliacaoImovelContadores]
    @IdEmpresa INT,
    @IdUsuarioLogado INT,
    @IdRegional VARCHAR(MAX) = NULL,
    @IdFilial VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME,
    @IdCargo VARCHAR(MAX) = NULL,
    @IdUsuario VARCHAR(MAX) = NULL
AS
BEGIN
    -- The company's property evaluations made in the period (whole days), counted per status
    -- (10900 scheduled, 10901 awaiting signature, 10902 finished), with a status 0 row for all of
    -- them. The lists (ids joined by commas, NULL or empty: all) narrow them by the evaluation's regional,
    -- filial and executor's cargo and by executor. @IdUsuarioLogado is the user asking.
    SELECT A.Id, ISNULL(A.IdStatusAvaliacaoImovel, 0) AS IdStatusAvaliacaoImovel
    INTO #Avaliacoes
    FROM [dbo].[AvaliacaoImovel] A
    WHERE A.IdEmpresa = @IdEmpresa AND A.Ativo = 1
      AND CAST(A.DataRealizacao AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
      AND (ISNULL(@IdRegional, '') = '' OR CHARINDEX(',' + CAST(A.IdRegional AS VARCHAR(10)) + ',', ',' + @IdRegional + ',') > 0)
      AND (ISNULL(@IdFilial, '') = '' OR CHARINDEX(',' + CAST(A.IdFilial AS VARCHAR(10)) + ',', ',' + @IdFilial + ',') > 0)
      AND (ISNULL(@IdCargo, '') = '' OR CHARINDEX(',' + CAST(A.IdCargoExecutor AS VARCHAR(10)) + ',', ',' + @IdCargo + ',') > 0)
      AND (ISNULL(@IdUsuario, '') = '' OR CHARINDEX(',' + CAST(A.IdExecutor AS VARCHAR(10)) + ',', ',' + @IdUsuario + ',') > 0)

    SELECT COUNT(*) AS Qtde, 0 AS IdStatusAvaliacaoImovel FROM #Avaliacoes
    UNION ALL
    SELECT COUNT(*), IdStatusAvaliacaoImovel FROM #Avaliacoes WHERE IdStatusAvaliacaoImovel <> 0 GROUP BY IdStatusAvaliacaoImovel
END
