CREATE PROCEDURE [dbo].[SelectGaleriaImagensQuadaRia]
    @IdEmpresa INT,
    @IdUsuario INT,
    @DataInicio DATETIME,
    @DataTermino DATETIME,
    @IdDiretoria VARCHAR(MAX) = NULL,
    @IdRegional VARCHAR(MAX) = NULL,
    @IdFilial VARCHAR(MAX) = NULL,
    @IdDiretor VARCHAR(MAX) = NULL,
    @IdGerenteRegional VARCHAR(MAX) = NULL,
    @IdGerenteFilial VARCHAR(MAX) = NULL,
    @IdSupervisor VARCHAR(MAX) = NULL,
    @IdPromotor VARCHAR(MAX) = NULL,
    @IdCargo VARCHAR(MAX) = NULL,
    @IdBandeira VARCHAR(MAX) = NULL,
    @IdRede VARCHAR(MAX) = NULL,
    @IdCliente VARCHAR(MAX) = NULL,
    @IdTipoIndicador INT,
    @CaminhoImagem NVARCHAR(500)
AS
BEGIN
    -- The active images of the company's evaluations made in the period, narrowed by the hierarchy,
    -- executor's role, banner, chain and client lists (an empty list: all) and by the indicator type of
    -- the answer the image belongs to (0: any).
    SELECT I.Id AS IdAvaliacaoImagem, A.Id AS IdAvaliacao, I.GUID, @CaminhoImagem + I.Imagem AS Imagem, I.Observacao,
           F.IdTipoFormulario, TF.Nome AS TipoFormulario, I.DataInclusao, C.Nome AS Cliente, C.CNPJ AS CNPJCliente,
           U.Nome AS Executor, COALESCE(E.Logradouro, C.Logradouro) AS Logradouro, COALESCE(E.Numero, C.Numero) AS Numero,
           COALESCE(E.Bairro, C.Bairro) AS Bairro, COALESCE(E.CEP, C.CEP) AS CEP, COALESCE(E.Cidade, C.Cidade) AS Cidade,
           COALESCE(E.UF, C.UF) AS Estado,
           TI.Nome AS Indicador, R.Nome AS Regional, FI.Nome AS Filial, CR.Nome AS Criterio, S.Nome AS Superior,
           C.Codigo, QU.Nome AS Questionario
    FROM [dbo].[AvaliacaoImagem] I
    INNER JOIN [dbo].[Avaliacao] A ON A.GUID = I.GUIDAvaliacao
    INNER JOIN [dbo].[Usuario] U ON U.Id = A.IdExecutor
    LEFT JOIN [dbo].[Usuario] S ON S.Id = A.IdSupervisor
    LEFT JOIN [dbo].[Regional] R ON R.Id = A.IdRegional
    LEFT JOIN [dbo].[Filial] FI ON FI.Id = A.IdFilial
    LEFT JOIN [dbo].[AvaliacaoCliente] AC ON AC.IdAvaliacao = A.Id
    LEFT JOIN [dbo].[Cliente] C ON C.Id = AC.IdCliente
    OUTER APPLY (SELECT TOP 1 EN.Logradouro, EN.Numero, EN.Bairro, EN.CEP, CI.Nome AS Cidade, ES.UF
                 FROM [dbo].[ClienteEndereco] CE
                 INNER JOIN [dbo].[Endereco] EN ON EN.Id = CE.IdEndereco
                 INNER JOIN [dbo].[Cidade] CI ON CI.Id = EN.IdCidade
                 INNER JOIN [dbo].[Estado] ES ON ES.Id = CI.IdEstado
                 WHERE CE.IdCliente = C.Id AND CE.Ativo = 1
                 ORDER BY CE.Id DESC) E
    LEFT JOIN [dbo].[Bandeira] B ON B.Id = C.IdBandeira
    LEFT JOIN [dbo].[AvaliacaoClienteQuestionario] Q ON Q.GUID = I.GUID
    LEFT JOIN [dbo].[Questionario] QU ON QU.Id = Q.IdQuestionario
    LEFT JOIN [dbo].[Formulario] F ON F.Id = QU.IdFormulario
    LEFT JOIN [dbo].[Valor] TF ON TF.Id = F.IdTipoFormulario
    LEFT JOIN [dbo].[Criterio] CR ON CR.Id = Q.IdCriterio
    LEFT JOIN [dbo].[Valor] TI ON TI.Id = I.IdTipoIndicadorAvaliacaoImagem
    WHERE I.Ativo = 1
      AND A.Ativo = 1
      AND A.IdEmpresa = @IdEmpresa
      AND CAST(A.DataRealizacao AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
      AND (ISNULL(@IdDiretoria, '') = '' OR CHARINDEX(',' + CAST(A.IdDiretoria AS VARCHAR(10)) + ',', ',' + @IdDiretoria + ',') > 0)
      AND (ISNULL(@IdRegional, '') = '' OR CHARINDEX(',' + CAST(A.IdRegional AS VARCHAR(10)) + ',', ',' + @IdRegional + ',') > 0)
      AND (ISNULL(@IdFilial, '') = '' OR CHARINDEX(',' + CAST(A.IdFilial AS VARCHAR(10)) + ',', ',' + @IdFilial + ',') > 0)
      AND (ISNULL(@IdDiretor, '') = '' OR CHARINDEX(',' + CAST(A.IdDiretor AS VARCHAR(10)) + ',', ',' + @IdDiretor + ',') > 0)
      AND (ISNULL(@IdGerenteRegional, '') = '' OR CHARINDEX(',' + CAST(A.IdGerenteRegional AS VARCHAR(10)) + ',', ',' + @IdGerenteRegional + ',') > 0)
      AND (ISNULL(@IdGerenteFilial, '') = '' OR CHARINDEX(',' + CAST(A.IdGerenteFilial AS VARCHAR(10)) + ',', ',' + @IdGerenteFilial + ',') > 0)
      AND (ISNULL(@IdSupervisor, '') = '' OR CHARINDEX(',' + CAST(A.IdSupervisor AS VARCHAR(10)) + ',', ',' + @IdSupervisor + ',') > 0)
      AND (ISNULL(@IdPromotor, '') = '' OR CHARINDEX(',' + CAST(A.IdPromotor AS VARCHAR(10)) + ',', ',' + @IdPromotor + ',') > 0)
      AND (ISNULL(@IdCargo, '') = '' OR CHARINDEX(',' + CAST(A.IdCargoExecutor AS VARCHAR(10)) + ',', ',' + @IdCargo + ',') > 0)
      AND (ISNULL(@IdBandeira, '') = '' OR CHARINDEX(',' + CAST(C.IdBandeira AS VARCHAR(10)) + ',', ',' + @IdBandeira + ',') > 0)
      AND (ISNULL(@IdRede, '') = '' OR CHARINDEX(',' + CAST(B.IdRede AS VARCHAR(10)) + ',', ',' + @IdRede + ',') > 0)
      AND (ISNULL(@IdCliente, '') = '' OR CHARINDEX(',' + CAST(AC.IdCliente AS VARCHAR(10)) + ',', ',' + @IdCliente + ',') > 0)
      AND (@IdTipoIndicador = 0 OR Q.IdTipoIndicador = @IdTipoIndicador)
    ORDER BY A.DataRealizacao, I.Id
END
