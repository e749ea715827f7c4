CREATE PROCEDURE [dbo].[SelectPainelEquipeUsuariosDemanda]
    @IdUsuario INT,
    @IdEmpresa INT,
    @Data DATETIME,
    @RowsInicio INT,
    @RowsFinal INT
AS
BEGIN
    -- One page of the company's active users, numbered by name from 1; the page is the rows
    -- from @RowsInicio to @RowsFinal.
    SELECT U.Rows, U.IdUsuario, U.Nome
    FROM (SELECT ROW_NUMBER() OVER (ORDER BY S.Nome, S.Id) AS Rows, S.Id AS IdUsuario, S.Nome
          FROM [dbo].[Usuario] S
          WHERE S.IdEmpresa = @IdEmpresa AND S.Ativo = 1) U
    WHERE U.Rows BETWEEN @RowsInicio AND @RowsFinal
    ORDER BY U.Rows
END
