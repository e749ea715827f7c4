CREATE PROCEDURE [dbo].[SelectFuncionarioExtrair]
    @IdUsuario INT,
    @IdEmpresa INT,
    @CampoBusca VARCHAR(200) = '',
    @IdCargo VARCHAR(MAX) = NULL,
    @Ativo VARCHAR(MAX) = NULL,
    @IdCliente VARCHAR(MAX) = NULL
AS
BEGIN
    -- The staff list of SelectFuncionario, with the same filters, for the Excel export: one row
    -- per member of staff and school, without the password.
    SELECT U.Id, U.Codigo, U.Nome, U.CPF, U.Login, C.Nome AS Escola, CA.Nome AS Cargo,
           CASE WHEN U.Ativo = 1 THEN 'Sim' ELSE N'Não' END AS Ativo
    FROM [dbo].[Usuario] U
    LEFT JOIN [dbo].[UsuarioCliente] UC ON UC.IdUsuario = U.Id AND UC.Ativo = 1
    LEFT JOIN [dbo].[Cliente] C ON C.Id = UC.IdCliente
    OUTER APPLY (SELECT TOP 1 X.IdCargo FROM [dbo].[UsuarioCargo] X WHERE X.IdUsuario = U.Id AND X.Ativo = 1 ORDER BY X.Id DESC) UCA
    LEFT JOIN [dbo].[Cargo] CA ON CA.Id = UCA.IdCargo
    WHERE U.IdEmpresa = @IdEmpresa
      AND (U.Nome LIKE '%' + ISNULL(@CampoBusca, '') + '%'
           OR U.CPF LIKE '%' + ISNULL(@CampoBusca, '') + '%'
           OR U.Codigo LIKE '%' + ISNULL(@CampoBusca, '') + '%')
      AND (ISNULL(@IdCargo, '') = '' OR CHARINDEX(',' + CAST(UCA.IdCargo AS VARCHAR(20)) + ',', ',' + @IdCargo + ',') > 0)
      AND (ISNULL(@Ativo, '') = '' OR CHARINDEX(',' + CAST(U.Ativo AS VARCHAR(1)) + ',', ',' + @Ativo + ',') > 0)
      AND (ISNULL(@IdCliente, '') = '' OR CHARINDEX(',' + CAST(UC.IdCliente AS VARCHAR(20)) + ',', ',' + @IdCliente + ',') > 0)
    ORDER BY U.Nome, C.Nome
END
