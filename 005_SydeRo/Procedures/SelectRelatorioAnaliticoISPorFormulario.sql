CREATE PROCEDURE [dbo].[SelectRelatorioAnaliticoISPorFormulario]
    @IdEmpresa INT,
    @IdUsuario INT,
    @IdUsuarios VARCHAR(MAX) = NULL,
    @IdCargo VARCHAR(MAX) = NULL,
    @IdCliente VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME,
    @IdFormulario VARCHAR(MAX) = NULL,
    @CaminhoImagem NVARCHAR(500) = NULL
AS
BEGIN
    -- The answers to the questions of the listed forms in the company's evaluations made in the
    -- period, one row per answer with its visit (the school: the client, its check-in and check-out)
    -- and the address (under @CaminhoImagem) of the first photo taken with the answer, narrowed by
    -- the executor, the executor's role and the client (an empty list: all); by evaluation and
    -- question order.
    SELECT A.Id, U.Nome AS Usuario, C.Codigo AS [Código da Escola], C.Nome AS Cliente, AC.CheckIn, AC.CheckOut, A.DataEnvio, A.DataRealizacao,
           F.Nome AS [Formulário], QU.Nome AS Questionario, Q.Resposta,
           (SELECT TOP 1 @CaminhoImagem + I.Imagem FROM [dbo].[AvaliacaoImagem] I WHERE I.GUID = Q.GUID AND I.Ativo = 1 ORDER BY I.Id) AS Imagem
    FROM [dbo].[Avaliacao] A
    INNER JOIN [dbo].[Usuario] U ON U.Id = A.IdExecutor
    INNER JOIN [dbo].[AvaliacaoClienteQuestionario] Q ON Q.IdAvaliacao = A.Id AND Q.Ativo = 1
    INNER JOIN [dbo].[Questionario] QU ON QU.Id = Q.IdQuestionario
    INNER JOIN [dbo].[Formulario] F ON F.Id = QU.IdFormulario
    INNER JOIN [dbo].[AvaliacaoCliente] AC ON AC.Id = Q.IdAvaliacaoCliente
    INNER JOIN [dbo].[Cliente] C ON C.Id = AC.IdCliente
    WHERE A.IdEmpresa = @IdEmpresa AND A.Ativo = 1 AND CAST(A.DataRealizacao AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
      AND (ISNULL(@IdFormulario, '') = '' OR CHARINDEX(',' + CAST(F.Id AS VARCHAR(10)) + ',', ',' + @IdFormulario + ',') > 0)
      AND (ISNULL(@IdUsuarios, '') = '' OR CHARINDEX(',' + CAST(A.IdExecutor AS VARCHAR(10)) + ',', ',' + @IdUsuarios + ',') > 0)
      AND (ISNULL(@IdCargo, '') = '' OR CHARINDEX(',' + CAST(A.IdCargoExecutor AS VARCHAR(10)) + ',', ',' + @IdCargo + ',') > 0)
      AND (ISNULL(@IdCliente, '') = '' OR CHARINDEX(',' + CAST(C.Id AS VARCHAR(10)) + ',', ',' + @IdCliente + ',') > 0)
    ORDER BY A.DataRealizacao, A.Id, QU.Ordem, Q.Id
END
