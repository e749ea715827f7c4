CREATE PROCEDURE [dbo].[SelectRelatorioClienteSemPedido]
    @IdEmpresa INT,
    @IdUsuario INT,
    @IdDiretoria VARCHAR(MAX) = NULL,
    @IdRegional VARCHAR(MAX) = NULL,
    @IdFilial VARCHAR(MAX) = NULL,
    @IdPromotor VARCHAR(MAX) = NULL
AS
BEGIN
    -- The company's active clients in the promoters' portfolios that have no active order, with their
    -- promoter, narrowed by the promoter's current directorate, regional, branch and the promoter lists.
    SELECT C.Id AS IdCliente, C.Codigo, C.Nome AS Cliente, C.CNPJ, C.Cidade, C.UF, U.Nome AS Promotor, FI.Nome AS Filial
    FROM [dbo].[UsuarioCliente] UCL
    INNER JOIN [dbo].[Cliente] C ON C.Id = UCL.IdCliente
    INNER JOIN [dbo].[Usuario] U ON U.Id = UCL.IdUsuario
    LEFT JOIN [dbo].[UsuarioCargo] UC ON UC.IdUsuario = U.Id AND UC.Ativo = 1 AND UC.DataFim IS NULL
    LEFT JOIN [dbo].[Cargo] CG ON CG.Id = UC.IdCargo
    LEFT JOIN [dbo].[UsuarioDiretoria] UD ON UD.IdUsuario = U.Id AND UD.Ativo = 1 AND UD.DataFim IS NULL
    LEFT JOIN [dbo].[UsuarioRegional] UR ON UR.IdUsuario = U.Id AND UR.Ativo = 1 AND UR.DataFim IS NULL
    LEFT JOIN [dbo].[UsuarioFilial] UF ON UF.IdUsuario = U.Id AND UF.Ativo = 1 AND UF.DataFim IS NULL
    LEFT JOIN [dbo].[Filial] FI ON FI.Id = UF.IdFilial
    WHERE C.IdEmpresa = @IdEmpresa AND C.Ativo = 1 AND UCL.Ativo = 1
      AND NOT EXISTS (SELECT 1 FROM [dbo].[Pedido] P WHERE P.IdCliente = C.Id AND P.Ativo = 1)
      AND (ISNULL(@IdDiretoria, '') = '' OR CHARINDEX(',' + CAST(UD.IdDiretoria AS VARCHAR(10)) + ',', ',' + @IdDiretoria + ',') > 0)
      AND (ISNULL(@IdRegional, '') = '' OR CHARINDEX(',' + CAST(UR.IdRegional AS VARCHAR(10)) + ',', ',' + @IdRegional + ',') > 0)
      AND (ISNULL(@IdFilial, '') = '' OR CHARINDEX(',' + CAST(UF.IdFilial AS VARCHAR(10)) + ',', ',' + @IdFilial + ',') > 0)
      AND (ISNULL(@IdPromotor, '') = '' OR CHARINDEX(',' + CAST(U.Id AS VARCHAR(10)) + ',', ',' + @IdPromotor + ',') > 0)
    ORDER BY C.Nome, U.Nome
END
