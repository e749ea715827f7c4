CREATE PROCEDURE [dbo].[SelectPainelAtividades]
    @IdEmpresa INT,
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
    -- The activity feed of the panel: the company's evaluations made in the period (whole days),
    -- newest first, with their type, executor and person evaluated and their cargos, narrowed by
    -- the evaluation's hierarchy lists (ids joined by commas, NULL or empty: all).
    SELECT A.IdTipoAvaliacao, E.Nome AS Executor, CE.Nome AS CargoExecutor, AV.Nome AS Avaliado, CA.Nome AS CargoAvaliado, A.DataRealizacao AS DataInclusao
    FROM [dbo].[Avaliacao] A
    INNER JOIN [dbo].[Usuario] E ON E.Id = A.IdExecutor
    LEFT JOIN [dbo].[Cargo] CE ON CE.Id = A.IdCargoExecutor
    LEFT JOIN [dbo].[Usuario] AV ON AV.Id = A.IdAvaliado
    LEFT JOIN [dbo].[Cargo] CA ON CA.Id = A.IdCargoAvaliado
    WHERE A.IdEmpresa = @IdEmpresa AND A.Ativo = 1
      AND CAST(A.DataRealizacao AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
      AND (ISNULL(@IdDiretoria, '') = '' OR CHARINDEX(',' + CAST(A.IdDiretoria AS VARCHAR(10)) + ',', ',' + @IdDiretoria + ',') > 0)
      AND (ISNULL(@IdRegional, '') = '' OR CHARINDEX(',' + CAST(A.IdRegional AS VARCHAR(10)) + ',', ',' + @IdRegional + ',') > 0)
      AND (ISNULL(@IdFilial, '') = '' OR CHARINDEX(',' + CAST(A.IdFilial AS VARCHAR(10)) + ',', ',' + @IdFilial + ',') > 0)
      AND (ISNULL(@IdDiretor, '') = '' OR CHARINDEX(',' + CAST(A.IdDiretor AS VARCHAR(10)) + ',', ',' + @IdDiretor + ',') > 0)
      AND (ISNULL(@IdGerenteRegional, '') = '' OR CHARINDEX(',' + CAST(A.IdGerenteRegional AS VARCHAR(10)) + ',', ',' + @IdGerenteRegional + ',') > 0)
      AND (ISNULL(@IdGerenteFilial, '') = '' OR CHARINDEX(',' + CAST(A.IdGerenteFilial AS VARCHAR(10)) + ',', ',' + @IdGerenteFilial + ',') > 0)
      AND (ISNULL(@IdSupervisor, '') = '' OR CHARINDEX(',' + CAST(A.IdSupervisor AS VARCHAR(10)) + ',', ',' + @IdSupervisor + ',') > 0)
      AND (ISNULL(@IdPromotor, '') = '' OR CHARINDEX(',' + CAST(A.IdPromotor AS VARCHAR(10)) + ',', ',' + @IdPromotor + ',') > 0)
    ORDER BY A.DataRealizacao DESC, A.Id DESC
END
