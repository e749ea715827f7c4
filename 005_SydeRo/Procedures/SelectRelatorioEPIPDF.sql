CREATE PROCEDURE [dbo].[SelectRelatorioEPIPDF]
    @IdEmpresa INT,
    @IdUsuario INT,
    @IdDiretoria VARCHAR(MAX) = NULL,
    @IdRegional VARCHAR(MAX) = NULL,
    @IdFilial VARCHAR(MAX) = NULL,
    @IdPromotor VARCHAR(MAX) = NULL,
    @IdUsuarios VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME,
    @CaminhoAssinatura NVARCHAR(500) = NULL
AS
BEGIN
    -- The protective equipment receipts of the company's deliveries in the period (whole days), by
    -- user and day: the store (sector) with its CNPJ and address, the employee's CPF, PIS, code,
    -- work card, name, admission and current cargo, the equipment with its CA, quantity, status, day
    -- (dd/MM/yyyy) and the signature image of the receipt (the feature image of the equipment's
    -- answer) under @CaminhoAssinatura. The lists (ids joined by commas, NULL or empty: all) narrow
    -- the users by their current diretoria, regional and filial and by id (@IdPromotor,
    -- @IdUsuarios); @IdUsuario is the user asking.
    SELECT C.Nome AS Setor, C.CNPJ AS SetorCNPJ,
           COALESCE(EC.Logradouro, C.Logradouro) + ', ' + COALESCE(EC.Numero, C.Numero) + ' - ' + COALESCE(EC.Bairro, C.Bairro)
           + ', ' + COALESCE(EC.Cidade, C.Cidade) + '/' + COALESCE(EC.UF, C.UF) AS SetorEndereco,
           U.CPF, U.PIS, U.Codigo AS Matricula, U.CarteiraTrabalho, U.Nome AS Empregado, U.DataAdmissao, CG.Nome AS Cargo,
           M.CA, M.Nome AS Material, E.Qtde, V.Nome AS Status, CONVERT(VARCHAR(10), E.DataInclusao, 103) AS Data,
           (SELECT TOP 1 ISNULL(@CaminhoAssinatura, '') + I.Imagem FROM [dbo].[RespostaMidiaEPI] RM
            INNER JOIN [dbo].[ImagemFuncionalidadeIndicador] I ON I.TabelaPrimeiroNivelGUID = RM.GUID AND I.Ativo = 1
            WHERE RM.IdEstoqueEPI = E.Id AND RM.Ativo = 1 ORDER BY I.Id DESC) AS Assinatura
    FROM [dbo].[EstoqueEPI] E
    INNER JOIN [dbo].[Material] M ON M.Id = E.IdMaterial
    LEFT JOIN [dbo].[Cliente] C ON C.Id = E.IdCliente
    OUTER APPLY (SELECT TOP 1 EN.Logradouro, EN.Numero, EN.Bairro, CI.Nome AS Cidade, ES.UF
                 FROM [dbo].[ClienteEndereco] CE
                 INNER JOIN [dbo].[Endereco] EN ON EN.Id = CE.IdEndereco
                 INNER JOIN [dbo].[Cidade] CI ON CI.Id = EN.IdCidade
                 INNER JOIN [dbo].[Estado] ES ON ES.Id = CI.IdEstado
                 WHERE CE.IdCliente = C.Id AND CE.Ativo = 1
                 ORDER BY CE.Id DESC) EC
    LEFT JOIN [dbo].[Valor] V ON V.Id = E.IdTipoStatusEstoqueEPI
    INNER JOIN [dbo].[Usuario] U ON U.Id = E.IdUsuario
    LEFT JOIN [dbo].[UsuarioCargo] UC ON UC.IdUsuario = U.Id AND UC.Ativo = 1 AND UC.DataFim IS NULL
    LEFT JOIN [dbo].[Cargo] CG ON CG.Id = UC.IdCargo
    LEFT JOIN [dbo].[UsuarioRegional] UR ON UR.IdUsuario = U.Id AND UR.Ativo = 1 AND UR.DataFim IS NULL
    LEFT JOIN [dbo].[Regional] R ON R.Id = UR.IdRegional
    LEFT JOIN [dbo].[UsuarioFilial] UF ON UF.IdUsuario = U.Id AND UF.Ativo = 1 AND UF.DataFim IS NULL
    LEFT JOIN [dbo].[Filial] FI ON FI.Id = UF.IdFilial
    WHERE E.IdEmpresa = @IdEmpresa AND E.Ativo = 1
      AND CAST(E.DataInclusao AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
      AND (ISNULL(@IdDiretoria, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioDiretoria] X WHERE X.IdUsuario = U.Id AND X.Ativo = 1 AND X.DataFim IS NULL
           AND CHARINDEX(',' + CAST(X.IdDiretoria AS VARCHAR(10)) + ',', ',' + @IdDiretoria + ',') > 0))
      AND (ISNULL(@IdRegional, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioRegional] X WHERE X.IdUsuario = U.Id AND X.Ativo = 1 AND X.DataFim IS NULL
           AND CHARINDEX(',' + CAST(X.IdRegional AS VARCHAR(10)) + ',', ',' + @IdRegional + ',') > 0))
      AND (ISNULL(@IdFilial, '') = '' OR CHARINDEX(',' + CAST(UF.IdFilial AS VARCHAR(10)) + ',', ',' + @IdFilial + ',') > 0)
      AND (ISNULL(@IdPromotor, '') = '' OR CHARINDEX(',' + CAST(U.Id AS VARCHAR(10)) + ',', ',' + @IdPromotor + ',') > 0)
      AND (ISNULL(@IdUsuarios, '') = '' OR CHARINDEX(',' + CAST(U.Id AS VARCHAR(10)) + ',', ',' + @IdUsuarios + ',') > 0)
    ORDER BY U.Nome, E.DataInclusao, E.Id
END
