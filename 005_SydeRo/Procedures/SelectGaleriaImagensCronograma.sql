CREATE PROCEDURE [dbo].[SelectGaleriaImagensCronograma]
    @IdEmpresa INT,
    @IdUsuario INT,
    @DataInicio DATETIME,
    @DataTermino DATETIME,
    @IdTipoIndicador INT,
    @IdCliente VARCHAR(MAX) = NULL,
    @IdCargo VARCHAR(MAX) = NULL,
    @IdUsuarios VARCHAR(MAX) = NULL,
    @CaminhoImagemFuncionalidade NVARCHAR(500)
AS
BEGIN
    -- The feature images of the company's schedule task answers given in the period, narrowed by
    -- client, the answering user's current role, the answering users and the indicator type (0: any).
    SELECT I.Id, R.GUID, @CaminhoImagemFuncionalidade + I.Imagem AS Imagem, I.Observacao, I.DataInclusao,
           C.Nome AS Cliente, C.CNPJ AS CNPJCliente, U.Nome AS Executor,
           COALESCE(E.Logradouro, C.Logradouro) AS Logradouro, COALESCE(E.Numero, C.Numero) AS Numero,
           COALESCE(E.Bairro, C.Bairro) AS Bairro, COALESCE(E.CEP, C.CEP) AS CEP, COALESCE(E.Cidade, C.Cidade) AS Cidade,
           COALESCE(E.UF, C.UF) AS Estado,
           TI.Nome AS Indicador, T.Descricao AS Tarefa, T.QRCode, R.Metragem, T.Tipo AS TipoTarefa
    FROM [dbo].[ImagemFuncionalidadeIndicador] I
    INNER JOIN [dbo].[RespostaFacilitiesCronogramaTarefas] R ON R.GUID = I.TabelaPrimeiroNivelGUID
    INNER JOIN [dbo].[FacilitiesCronogramaTarefas] T ON T.Id = R.IdFacilitiesCronogramaTarefas
    INNER JOIN [dbo].[Usuario] U ON U.Id = R.IdUsuario
    LEFT JOIN [dbo].[UsuarioCargo] UC ON UC.IdUsuario = U.Id AND UC.Ativo = 1 AND UC.DataFim IS NULL
    LEFT JOIN [dbo].[Cliente] C ON C.Id = R.IdCliente
    OUTER APPLY (SELECT TOP 1 EN.Logradouro, EN.Numero, EN.Bairro, EN.CEP, CI.Nome AS Cidade, ES.UF
                 FROM [dbo].[ClienteEndereco] CE
                 INNER JOIN [dbo].[Endereco] EN ON EN.Id = CE.IdEndereco
                 INNER JOIN [dbo].[Cidade] CI ON CI.Id = EN.IdCidade
                 INNER JOIN [dbo].[Estado] ES ON ES.Id = CI.IdEstado
                 WHERE CE.IdCliente = C.Id AND CE.Ativo = 1
                 ORDER BY CE.Id DESC) E
    LEFT JOIN [dbo].[TipoIndicador] TI ON TI.Id = I.IdTipoIndicador
    WHERE I.Ativo = 1
      AND R.Ativo = 1
      AND R.IdEmpresa = @IdEmpresa
      AND (@IdTipoIndicador = 0 OR I.IdTipoIndicador = @IdTipoIndicador)
      AND CAST(R.DataInclusao AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
      AND (ISNULL(@IdCliente, '') = '' OR CHARINDEX(',' + CAST(R.IdCliente AS VARCHAR(10)) + ',', ',' + @IdCliente + ',') > 0)
      AND (ISNULL(@IdCargo, '') = '' OR CHARINDEX(',' + CAST(UC.IdCargo AS VARCHAR(10)) + ',', ',' + @IdCargo + ',') > 0)
      AND (ISNULL(@IdUsuarios, '') = '' OR CHARINDEX(',' + CAST(R.IdUsuario AS VARCHAR(10)) + ',', ',' + @IdUsuarios + ',') > 0)
    ORDER BY R.DataInclusao, I.Id
END
