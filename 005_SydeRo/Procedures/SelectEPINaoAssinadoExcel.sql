CREATE PROCEDURE [dbo].[SelectEPINaoAssinadoExcel]
    @IdEmpresa INT,
    @IdUsuario INT
AS
BEGIN
    -- The company's protective equipment delivered and still unsigned (stock rows in status 9200),
    -- one row each: user, equipment, quantity and delivery day (dd/MM/yyyy), by user and day.
    SELECT U.Nome AS Usuario, M.Nome AS Material, E.Qtde, CONVERT(VARCHAR(10), E.DataInclusao, 103) AS DataEntrega
    FROM [dbo].[EstoqueEPI] E
    INNER JOIN [dbo].[Usuario] U ON U.Id = E.IdUsuario
    INNER JOIN [dbo].[Material] M ON M.Id = E.IdMaterial
    WHERE E.IdEmpresa = @IdEmpresa
      AND E.Ativo = 1
      AND E.IdTipoStatusEstoqueEPI = 9200
    ORDER BY U.Nome, E.DataInclusao, M.Nome
END
