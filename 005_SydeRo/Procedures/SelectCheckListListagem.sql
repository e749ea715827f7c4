CREATE PROCEDURE [dbo].[SelectCheckListListagem]
    @IdEmpresa INT,
    @IdUsuarioLogado INT,
    @IdRegional VARCHAR(MAX) = NULL,
    @IdFilial VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME,
    @IdCargo VARCHAR(MAX) = NULL,
    @IdUsuario VARCHAR(MAX) = NULL,
    @Status INT,
    @CaminhoImagem NVARCHAR(500) = NULL
AS
BEGIN
    -- The company's check-list evaluations (those with a status) made in the period, narrowed by the
    -- evaluation's regional, branch and executor's role and the executor list (an empty list: all),
    -- and by the status (@Status; 0: any): the evaluation, its store, executor, time and status (named
    -- by the domain value of the same code); by time.
    SELECT A.Id, C.Nome AS Cliente, U.Nome AS Executor, A.DataRealizacao AS Data, S.IdTipoStatusAvaliacao, V.Nome AS TipoStatusAvaliacao
    FROM [dbo].[Avaliacao] A
    INNER JOIN [dbo].[AvaliacaoStatus] S ON S.Id = (SELECT MAX(S1.Id) FROM [dbo].[AvaliacaoStatus] S1 WHERE S1.IdAvaliacao = A.Id AND S1.Ativo = 1)
    INNER JOIN [dbo].[Usuario] U ON U.Id = A.IdExecutor
    LEFT JOIN [dbo].[Valor] V ON V.Id = S.IdTipoStatusAvaliacao
    LEFT JOIN [dbo].[AvaliacaoCliente] AC ON AC.Id = (SELECT MIN(AC1.Id) FROM [dbo].[AvaliacaoCliente] AC1 WHERE AC1.IdAvaliacao = A.Id AND AC1.Ativo = 1)
    LEFT JOIN [dbo].[Cliente] C ON C.Id = AC.IdCliente
    WHERE A.IdEmpresa = @IdEmpresa AND A.Ativo = 1 AND CAST(A.DataRealizacao AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
      AND (@Status = 0 OR S.IdTipoStatusAvaliacao = @Status)
      AND (ISNULL(@IdRegional, '') = '' OR CHARINDEX(',' + CAST(A.IdRegional AS VARCHAR(10)) + ',', ',' + @IdRegional + ',') > 0)
      AND (ISNULL(@IdFilial, '') = '' OR CHARINDEX(',' + CAST(A.IdFilial AS VARCHAR(10)) + ',', ',' + @IdFilial + ',') > 0)
      AND (ISNULL(@IdCargo, '') = '' OR CHARINDEX(',' + CAST(A.IdCargoExecutor AS VARCHAR(10)) + ',', ',' + @IdCargo + ',') > 0)
      AND (ISNULL(@IdUsuario, '') = '' OR CHARINDEX(',' + CAST(A.IdExecutor AS VARCHAR(10)) + ',', ',' + @IdUsuario + ',') > 0)
    ORDER BY A.DataRealizacao, A.Id
END
