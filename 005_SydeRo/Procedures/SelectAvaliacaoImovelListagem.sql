CREATE PROCEDURE [dbo].[SelectAvaliacaoImovelListagem]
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
    -- The company's property evaluations made in the period (whole days), by when: the evaluation,
    -- the property (the client of its first visit), the executor, when, its status (@Status 0: any)
    -- named by the domain value, and its PDFs (signed or not): under @CaminhoImagem when kept as a
    -- file name, as they are when kept as a full link. The lists (ids joined by commas, NULL or
    -- empty: all) narrow them by the evaluation's regional, filial and executor's cargo and by
    -- executor. @IdUsuarioLogado is the user asking.
    SELECT A.Id, C.Nome AS Imovel, U.Nome AS Executor, A.DataRealizacao AS Data, ISNULL(A.IdStatusAvaliacaoImovel, 0) AS IdStatusAvaliacaoImovel,
           V.Nome AS StatusAvaliacaoImovel,
           CASE WHEN A.PDFAvaliacao LIKE 'http://%' OR A.PDFAvaliacao LIKE 'https://%' THEN A.PDFAvaliacao ELSE ISNULL(@CaminhoImagem, '') + A.PDFAvaliacao END AS PDFAvaliacao,
           CASE WHEN A.PDFAvaliacaoAssinado LIKE 'http://%' OR A.PDFAvaliacaoAssinado LIKE 'https://%' THEN A.PDFAvaliacaoAssinado ELSE ISNULL(@CaminhoImagem, '') + A.PDFAvaliacaoAssinado END AS PDFAvaliacaoAssinado
    FROM [dbo].[AvaliacaoImovel] A
    INNER JOIN [dbo].[Usuario] U ON U.Id = A.IdExecutor
    LEFT JOIN [dbo].[Valor] V ON V.Id = A.IdStatusAvaliacaoImovel
    LEFT JOIN [dbo].[AvaliacaoImovelCliente] AC ON AC.Id = (SELECT MIN(X.Id) FROM [dbo].[AvaliacaoImovelCliente] X WHERE X.IdAvaliacaoImovel = A.Id AND X.Ativo = 1)
    LEFT JOIN [dbo].[Cliente] C ON C.Id = AC.IdCliente
    WHERE A.IdEmpresa = @IdEmpresa AND A.Ativo = 1
      AND CAST(A.DataRealizacao AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
      AND (ISNULL(@Status, 0) = 0 OR A.IdStatusAvaliacaoImovel = @Status)
      AND (ISNULL(@IdRegional, '') = '' OR CHARINDEX(',' + CAST(A.IdRegional AS VARCHAR(10)) + ',', ',' + @IdRegional + ',') > 0)
      AND (ISNULL(@IdFilial, '') = '' OR CHARINDEX(',' + CAST(A.IdFilial AS VARCHAR(10)) + ',', ',' + @IdFilial + ',') > 0)
      AND (ISNULL(@IdCargo, '') = '' OR CHARINDEX(',' + CAST(A.IdCargoExecutor AS VARCHAR(10)) + ',', ',' + @IdCargo + ',') > 0)
      AND (ISNULL(@IdUsuario, '') = '' OR CHARINDEX(',' + CAST(A.IdExecutor AS VARCHAR(10)) + ',', ',' + @IdUsuario + ',') > 0)
    ORDER BY A.DataRealizacao, A.Id
END
