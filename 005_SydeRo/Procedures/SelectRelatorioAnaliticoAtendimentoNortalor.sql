CREATE PROCEDURE [dbo].[SelectRelatorioAnaliticoAtendimentoNortalor]
    @IdEmpresa INT,
    @IdUsuario INT,
    @IdDiretoria VARCHAR(MAX) = NULL,
    @IdRegional VARCHAR(MAX) = NULL,
    @IdFilial VARCHAR(MAX) = NULL,
    @IdCargo VARCHAR(MAX) = NULL,
    @IdExecutor VARCHAR(MAX) = NULL,
    @IdBandeira VARCHAR(MAX) = NULL,
    @IdRede VARCHAR(MAX) = NULL,
    @IdCliente VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- The store services (visits) of the company's evaluations in the period (whole days), by
    -- check-in: day, filial, executor and role, the store with its bandeira and rede, check-in,
    -- check-out and the minutes in store, narrowed by the evaluation's directorate, regional, branch
    -- and executor's role, the executor, and the store, its bandeira and rede (lists of ids joined by
    -- commas, NULL or empty: all); @IdUsuario is the user asking.
    SELECT A.Id AS IdAvaliacao, CONVERT(VARCHAR(10), AC.CheckIn, 103) AS Data, FI.Nome AS Filial, U.Nome AS Executor, CG.Nome AS Cargo,
           C.Codigo AS CodigoCliente, C.Nome AS Cliente, B.Nome AS Bandeira, RE.Nome AS Rede, AC.CheckIn, AC.CheckOut,
           DATEDIFF(MINUTE, AC.CheckIn, AC.CheckOut) AS TempoLoja
    FROM [dbo].[Avaliacao] A
    INNER JOIN [dbo].[Usuario] U ON U.Id = A.IdExecutor
    LEFT JOIN [dbo].[Cargo] CG ON CG.Id = A.IdCargoExecutor
    LEFT JOIN [dbo].[Filial] FI ON FI.Id = A.IdFilial
    INNER JOIN [dbo].[AvaliacaoCliente] AC ON AC.IdAvaliacao = A.Id AND AC.Ativo = 1
    INNER JOIN [dbo].[Cliente] C ON C.Id = AC.IdCliente
    LEFT JOIN [dbo].[Bandeira] B ON B.Id = C.IdBandeira
    LEFT JOIN [dbo].[Rede] RE ON RE.Id = B.IdRede
    WHERE A.IdEmpresa = @IdEmpresa AND A.Ativo = 1
      AND CAST(AC.CheckIn AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
      AND (ISNULL(@IdDiretoria, '') = '' OR CHARINDEX(',' + CAST(A.IdDiretoria AS VARCHAR(10)) + ',', ',' + @IdDiretoria + ',') > 0)
      AND (ISNULL(@IdRegional, '') = '' OR CHARINDEX(',' + CAST(A.IdRegional AS VARCHAR(10)) + ',', ',' + @IdRegional + ',') > 0)
      AND (ISNULL(@IdFilial, '') = '' OR CHARINDEX(',' + CAST(A.IdFilial AS VARCHAR(10)) + ',', ',' + @IdFilial + ',') > 0)
      AND (ISNULL(@IdCargo, '') = '' OR CHARINDEX(',' + CAST(A.IdCargoExecutor AS VARCHAR(10)) + ',', ',' + @IdCargo + ',') > 0)
      AND (ISNULL(@IdExecutor, '') = '' OR CHARINDEX(',' + CAST(A.IdExecutor AS VARCHAR(10)) + ',', ',' + @IdExecutor + ',') > 0)
      AND (ISNULL(@IdBandeira, '') = '' OR CHARINDEX(',' + CAST(C.IdBandeira AS VARCHAR(10)) + ',', ',' + @IdBandeira + ',') > 0)
      AND (ISNULL(@IdRede, '') = '' OR CHARINDEX(',' + CAST(B.IdRede AS VARCHAR(10)) + ',', ',' + @IdRede + ',') > 0)
      AND (ISNULL(@IdCliente, '') = '' OR CHARINDEX(',' + CAST(C.Id AS VARCHAR(10)) + ',', ',' + @IdCliente + ',') > 0)
    ORDER BY AC.CheckIn, AC.Id
END
