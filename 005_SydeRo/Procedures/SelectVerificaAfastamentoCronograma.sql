CREATE PROCEDURE [dbo].[SelectVerificaAfastamentoCronograma]
    @IdUsuario INT,
    @DataReferencia DATETIME
AS
BEGIN
    -- The user's active leaves that hold the day @DataReferencia (none: the day is free).
    SELECT A.Id, A.DataInicio, A.DataFim
    FROM [dbo].[UsuarioAfastamento] A
    WHERE A.IdUsuario = @IdUsuario
      AND A.Ativo = 1
      AND CAST(@DataReferencia AS DATE) BETWEEN CAST(A.DataInicio AS DATE) AND CAST(A.DataFim AS DATE)
END
