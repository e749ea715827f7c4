CREATE PROCEDURE [dbo].[SelectCadastroUsuarioAfastamento]
    @IdEmpresa INT,
    @IdUsuarioLogado INT,
    @IdUsuario NVARCHAR(MAX) = NULL,
    @Ativo NVARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- The leaves of the company's users that overlap @DataInicio to @DataTermino (whole days), by
    -- start date and user name. @IdUsuario (user ids) and @Ativo (1 active, 0 inactive), ids
    -- joined by commas, filter them (NULL or empty: all); @IdUsuarioLogado is the user asking.
    SELECT A.Id, A.IdUsuario, U.Nome AS Usuario, U.Codigo, U.CPF, A.IdTipoUsuarioAfastamento, T.Nome AS TipoUsuarioAfastamento,
           A.DataInicio, A.DataFim, A.HoraAfastamento, A.Observacao, A.Ativo, A.DataInclusao
    FROM [dbo].[UsuarioAfastamento] A
    INNER JOIN [dbo].[Usuario] U ON U.Id = A.IdUsuario
    LEFT JOIN [dbo].[TipoUsuarioAfastamento] T ON T.Id = A.IdTipoUsuarioAfastamento
    WHERE U.IdEmpresa = @IdEmpresa
      AND A.DataInicio < DATEADD(DAY, 1, CAST(@DataTermino AS DATE))
      AND A.DataFim >= CAST(@DataInicio AS DATE)
      AND (ISNULL(@IdUsuario, '') = '' OR ',' + @IdUsuario + ',' LIKE '%,' + CAST(A.IdUsuario AS VARCHAR(10)) + ',%')
      AND (ISNULL(@Ativo, '') = '' OR ',' + @Ativo + ',' LIKE '%,' + CAST(A.Ativo AS VARCHAR(1)) + ',%')
    ORDER BY A.DataInicio, U.Nome
END
