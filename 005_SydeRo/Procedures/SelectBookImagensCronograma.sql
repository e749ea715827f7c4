CREATE PROCEDURE [dbo].[SelectBookImagensCronograma]
    @IdEmpresa INT,
    @IdUsuario INT,
    @IdDiretoria VARCHAR(MAX) = NULL,
    @IdRegional VARCHAR(MAX) = NULL,
    @IdFilial VARCHAR(MAX) = NULL,
    @IdPromotor VARCHAR(MAX) = NULL,
    @IdUsuarios VARCHAR(MAX) = NULL,
    @IdCargo VARCHAR(MAX) = NULL,
    @IdCliente VARCHAR(MAX) = NULL,
    @CaminhoImagem NVARCHAR(500) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- The photo book of the facilities schedule: the feature images of the company's schedule task
    -- answers given in the period (whole days), by answer and image: the answer's GUID, the image
    -- under @CaminhoImagem, its note, the schedule's client with CNPJ and address, the answering
    -- user, the indicator, the user's regional and filial and his superior. The lists (ids joined by
    -- commas, NULL or empty: all) narrow the users by their current diretoria, regional, filial and
    -- cargo and by id (@IdPromotor, @IdUsuarios), and the clients; @IdUsuario is the user asking.
    SELECT R2.GUID, ISNULL(@CaminhoImagem, '') + I.Imagem AS Imagem, I.Observacao, C.Nome AS Cliente, C.CNPJ, U.Nome AS Executor,
           COALESCE(E.Logradouro, C.Logradouro) + ', ' + COALESCE(E.Numero, C.Numero) + ' - ' + COALESCE(E.Bairro, C.Bairro)
           + ', ' + COALESCE(E.Cidade, C.Cidade) + '/' + COALESCE(E.UF, C.UF) AS Endereco,
           TI.Nome AS Indicador,
           R.Nome AS Regional, FI.Nome AS Filial, S.Nome AS Superior, I.DataInclusao
    FROM [dbo].[ImagemFuncionalidadeIndicador] I
    INNER JOIN [dbo].[RespostaFacilitiesCronogramaTarefas] R2 ON R2.GUID = I.TabelaPrimeiroNivelGUID AND R2.Ativo = 1
    INNER JOIN [dbo].[FacilitiesCronograma] FC ON FC.Id = R2.IdFacilitiesCronograma
    LEFT JOIN [dbo].[Cliente] C ON C.Id = FC.IdCliente
    OUTER APPLY (SELECT TOP 1 EN.Logradouro, EN.Numero, EN.Bairro, CI.Nome AS Cidade, ES.UF
                 FROM [dbo].[ClienteEndereco] CE
                 INNER JOIN [dbo].[Endereco] EN ON EN.Id = CE.IdEndereco
                 INNER JOIN [dbo].[Cidade] CI ON CI.Id = EN.IdCidade
                 INNER JOIN [dbo].[Estado] ES ON ES.Id = CI.IdEstado
                 WHERE CE.IdCliente = C.Id AND CE.Ativo = 1
                 ORDER BY CE.Id DESC) E
    LEFT JOIN [dbo].[TipoIndicador] TI ON TI.Id = I.IdTipoIndicador
    INNER JOIN [dbo].[Usuario] U ON U.Id = R2.IdUsuario
    LEFT JOIN [dbo].[UsuarioCargo] UC ON UC.IdUsuario = U.Id AND UC.Ativo = 1 AND UC.DataFim IS NULL
    LEFT JOIN [dbo].[Cargo] CG ON CG.Id = UC.IdCargo
    LEFT JOIN [dbo].[UsuarioRegional] UR ON UR.IdUsuario = U.Id AND UR.Ativo = 1 AND UR.DataFim IS NULL
    LEFT JOIN [dbo].[Regional] R ON R.Id = UR.IdRegional
    LEFT JOIN [dbo].[UsuarioFilial] UF ON UF.IdUsuario = U.Id AND UF.Ativo = 1 AND UF.DataFim IS NULL
    LEFT JOIN [dbo].[Filial] FI ON FI.Id = UF.IdFilial
    LEFT JOIN [dbo].[UsuarioHierarquia] H ON H.IdUsuario = U.Id AND H.Ativo = 1 AND H.DataFim IS NULL
    LEFT JOIN [dbo].[Usuario] S ON S.Id = H.IdSuperior
    WHERE R2.IdEmpresa = @IdEmpresa AND I.Ativo = 1
      AND CAST(R2.DataInicio AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
      AND (ISNULL(@IdDiretoria, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioDiretoria] X WHERE X.IdUsuario = U.Id AND X.Ativo = 1 AND X.DataFim IS NULL
           AND CHARINDEX(',' + CAST(X.IdDiretoria AS VARCHAR(10)) + ',', ',' + @IdDiretoria + ',') > 0))
      AND (ISNULL(@IdRegional, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioRegional] X WHERE X.IdUsuario = U.Id AND X.Ativo = 1 AND X.DataFim IS NULL
           AND CHARINDEX(',' + CAST(X.IdRegional AS VARCHAR(10)) + ',', ',' + @IdRegional + ',') > 0))
      AND (ISNULL(@IdFilial, '') = '' OR CHARINDEX(',' + CAST(UF.IdFilial AS VARCHAR(10)) + ',', ',' + @IdFilial + ',') > 0)
      AND (ISNULL(@IdPromotor, '') = '' OR CHARINDEX(',' + CAST(U.Id AS VARCHAR(10)) + ',', ',' + @IdPromotor + ',') > 0)
      AND (ISNULL(@IdUsuarios, '') = '' OR CHARINDEX(',' + CAST(U.Id AS VARCHAR(10)) + ',', ',' + @IdUsuarios + ',') > 0)
      AND (ISNULL(@IdCargo, '') = '' OR CHARINDEX(',' + CAST(UC.IdCargo AS VARCHAR(10)) + ',', ',' + @IdCargo + ',') > 0)
      AND (ISNULL(@IdCliente, '') = '' OR CHARINDEX(',' + CAST(FC.IdCliente AS VARCHAR(10)) + ',', ',' + @IdCliente + ',') > 0)
    ORDER BY R2.DataInicio, R2.Id, I.Id
END
